namespace ModelMapping
{
    /// <summary>
    /// The key of OPERATION.
    /// </summary>
    public class OperationId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal OperationNo { get; set; }
    }
}
