namespace ModelMapping
{
    /// <summary>
    /// The key of MR_ON_LINE.
    /// </summary>
    public class MrOnLineId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }
    }
}
