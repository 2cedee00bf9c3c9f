namespace ModelMapping
{
    /// <summary>
    /// The key of PAT_VISIT.
    /// </summary>
    public class PatVisitId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }
    }
}
