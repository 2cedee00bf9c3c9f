namespace ModelMapping
{
    /// <summary>
    /// The key of OPERATION_MASTER.
    /// </summary>
    public class OperationMasterId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OperId { get; set; }
    }
}
