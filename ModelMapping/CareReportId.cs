namespace ModelMapping
{
    /// <summary>
    /// The key of CARE_REPORT.
    /// </summary>
    public class CareReportId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
