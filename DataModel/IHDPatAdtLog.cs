/*
 * Logs one patient status action, stored as a nullable enum, with its time, patient, visit,
 * department and ward.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人状态动作
    /// </summary>
    public class IHDPatAdtLog
    {
        public DateTime? dtLogDateTime { get; set; }

        public IHDEnumPatStatusChg? eAction { get; set; }

        public int? nVisitID { get; set; }

        public string strDeptCode { get; set; }

        public string strPatientID { get; set; }

        public string strWardCode { get; set; }
    }
}
