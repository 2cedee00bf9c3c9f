namespace ModelMapping
{
    /// <summary>
    /// The key of OPERATION_APPLY.
    /// </summary>
    public class OperationApplyId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal ScheduleId { get; set; }
    }
}
