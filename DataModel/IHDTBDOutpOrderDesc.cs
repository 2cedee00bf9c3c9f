/*
 * Per-visit header with visit date and number, patient ID, visit ID and outpatient ID, a
 * prescription indicator, the ordering department and doctor, the receipt number, the operator
 * number and a string flag.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方附加信息（门诊医嘱）
    /// </summary>
    public class IHDTBDOutpOrderDesc
    {
        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public int? nOutpID { get; set; }

        public int? nPrescIndicator { get; set; }

        public string strOrderedByDept { get; set; }

        public string strOrderedByDoctor { get; set; }

        public string strRcptNo { get; set; }

        public string strOperatorNo { get; set; }

        public string strWFlag { get; set; }
    }
}
