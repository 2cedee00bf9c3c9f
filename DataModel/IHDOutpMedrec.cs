/*
 * A flat record of one outpatient visit's medical notes, keyed by patient ID and outpatient ID,
 * with the visit date, department, doctor, symptoms, diagnosis and notes.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历
    /// </summary>
    public class IHDOutpMedrec
    {
        public string strPatientId { get; set; }

        public int? nOutpId { get; set; }

        public DateTime? dtVisitDate { get; set; }

        /// <summary>
        /// The visit time is a string kept apart from dtVisitDate, so the two are not combined into
        /// one DateTime.
        /// </summary>
        public string strVisitTime { get; set; }

        public string strDept { get; set; }

        public string strDoctor { get; set; }

        public string strSymptom { get; set; }

        public string strResult { get; set; }

        public string strDiagName { get; set; }

        public string strNotes { get; set; }

        public string strAdmitDept { get; set; }

        public string strPatientCondition { get; set; }

        public DateTime? dtSickenDate { get; set; }
    }
}
