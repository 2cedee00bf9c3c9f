/*
 * Patient row with patient and visit IDs, name, sex, department code, a nullable integer bed
 * number and a request time.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 在院病人未整理病历
    /// </summary>
    public class IHDUnArrangedInHospitalPatMR
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public string strDeptCode { get; set; }

        /// <summary>
        /// Integer bed number, so a bed label with letters cannot be stored here.
        /// </summary>
        public int? nBedNo { get; set; }

        public DateTime? dtRequestDateTime { get; set; }
    }
}
