namespace ModelMapping
{
    /// <summary>
    /// The key of OPERATION_NAME_PERFORMED.
    /// </summary>
    public class OperationNamePerformedId : CompositeKey
    {
        public virtual string OperationNo { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
