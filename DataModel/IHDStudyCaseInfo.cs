/*
 * Case row with patient ID and visit ID, demographics, charge type, inpatient number, diagnosis
 * text and the requesting doctor with the request time.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 研究病例信息
    /// </summary>
    public class IHDStudyCaseInfo
    {
        public string strPatientID { get; set; }

        public int? nVisitId { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        /// <summary>
        /// Nullable enum, so null stays distinct from the enum's zero value and means no status was
        /// set.
        /// </summary>
        public IHDEnumMROnLineStatus? eStatus { get; set; }

        public string strRequestDoctorID { get; set; }

        public DateTime? dtRequestDateTime { get; set; }

        public string strNamePhonetic { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public string strChargeType { get; set; }

        public string strInpNo { get; set; }

        public string strDiagnosisDesc { get; set; }
    }
}
