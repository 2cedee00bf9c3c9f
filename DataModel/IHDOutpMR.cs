/*
 * A flat record of one outpatient medical record sheet, keyed by patient ID, visit date, visit
 * number and ordinal. It holds free-text sections for illness, history, examination, diagnosis,
 * advice and records.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历单
    /// </summary>
    public class IHDOutpMR
    {
        public string strPatientID { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public int? nOrdinal { get; set; }

        public string strSex { get; set; }

        /// <summary>
        /// Every section from here on is a plain string; only the key numbers and the visit date
        /// are nullable value types.
        /// </summary>
        public string strIllnessDesc { get; set; }

        public string strAnamnesis { get; set; }

        public string strFamilyIll { get; set; }

        public string strMarrital { get; set; }

        public string strIndividual { get; set; }

        public string strMenses { get; set; }

        public string strHistory { get; set; }

        public string strBodyExam { get; set; }

        public string strDiagDesc { get; set; }

        public string strAdvice { get; set; }

        public string strDoctor { get; set; }

        public string strOperationRecord { get; set; }

        public string strMedicalRecord { get; set; }
    }
}
