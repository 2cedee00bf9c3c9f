namespace ModelMapping
{
    /// <summary>
    /// The key of INP_PRESC.
    /// </summary>
    public class InpPrescId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
