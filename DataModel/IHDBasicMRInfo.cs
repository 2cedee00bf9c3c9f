/*
 * Basic record for one patient visit, keyed by patient ID and visit number. It holds the name,
 * sex, admission and discharge times, and a diagnosis description.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病历基本信息
    /// </summary>
    public class IHDBasicMRInfo
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        public string strDiagnosisDesc { get; set; }
    }
}
