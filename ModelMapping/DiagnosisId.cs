namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSIS 的主键
    /// </summary>
    public class DiagnosisId : CompositeKey
    {
        public string PatientId { get; set; }

        public decimal? VisitId { get; set; }

        public string DiagnosisType { get; set; }

        public decimal? DiagnosisNo { get; set; }
    }
}
