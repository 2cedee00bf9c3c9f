/*
 * Keys a planned operation in four non-nullable parts. The first two match PatVisitId, and unset
 * numbers read 0.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of SCHEDULED_OPERATION_NAME.
    /// </summary>
    public class ScheduledOperationNameId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal ScheduleId { get; set; }

        public virtual decimal OperationNo { get; set; }
    }
}
