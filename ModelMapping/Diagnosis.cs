/*
 * Maps one DIAGNOSIS row, a patient's diagnosis identified by patient, visit, diagnosis type and
 * number. It holds the description, date, treatment days, result and OperTreatIndicator.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSIS: 病人诊断
    /// </summary>
    public class Diagnosis
    {
        public virtual DiagnosisId Id { get; set; }

        public virtual string DiagnosisDesc { get; set; }

        public virtual DateTime? DiagnosisDate { get; set; }

        public virtual decimal? TreatDays { get; set; }

        public virtual string TreatResult { get; set; }

        public virtual decimal? OperTreatIndicator { get; set; }
    }
}
