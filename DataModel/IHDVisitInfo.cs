/*
 * Visit summary with a clinic-visit flag, visit time and ID, department, hospital ID and name,
 * diagnosis and discharge time.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDVisitInfo
    {
        public bool? bIsClinicVisit { get; set; }

        public DateTime? dtVisitDateTime { get; set; }

        public int? nVisitID { get; set; }

        public string strDeptmentName { get; set; }

        /// <summary>
        /// Defaults to 0 rather than null, so a new instance reports zero; only an explicit null
        /// assignment leaves it empty.
        /// </summary>
        public int? nCount { get; set; } = 0;

        public string strHospitalID { get; set; }

        public string strHospitalName { get; set; }

        public string strDiagnosis { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }
    }
}
