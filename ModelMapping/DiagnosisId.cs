/*
 * Key of DIAGNOSIS. One visit can hold several diagnoses of the same type, told apart by the
 * nullable DiagnosisNo.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of DIAGNOSIS.
    /// </summary>
    public class DiagnosisId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual string DiagnosisType { get; set; }

        public virtual decimal? DiagnosisNo { get; set; }
    }
}
