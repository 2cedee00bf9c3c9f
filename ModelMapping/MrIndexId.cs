namespace ModelMapping
{
    /// <summary>
    /// The key of MR_INDEX.
    /// </summary>
    public class MrIndexId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }
    }
}
