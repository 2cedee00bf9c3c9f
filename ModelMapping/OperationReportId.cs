namespace ModelMapping
{
    /// <summary>
    /// The key of OPERATION_REPORT.
    /// </summary>
    public class OperationReportId : CompositeKey
    {
        public virtual string OperationNo { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
