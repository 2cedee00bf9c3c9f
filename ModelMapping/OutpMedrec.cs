/*
 * Carries one outpatient record as virtual, settable properties. The patient and the outpatient
 * number are held only in the composite key Id, not among the class's own properties.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OUTP_MEDREC: 门诊病历
    /// </summary>
    public class OutpMedrec
    {
        public virtual OutpMedrecId Id { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        /// <summary>
        /// The time of day is kept as text, separate from the nullable VisitDate.
        /// </summary>
        public virtual string VisitTime { get; set; }

        public virtual string Dept { get; set; }

        public virtual string Doctor { get; set; }

        public virtual string Symptom { get; set; }

        public virtual string Result { get; set; }

        public virtual string Diagname { get; set; }

        public virtual string Notes { get; set; }

        public virtual string AdmitDept { get; set; }

        public virtual string PatientCondition { get; set; }

        public virtual DateTime? SickenDate { get; set; }
    }
}
