namespace ModelMapping
{
    /// <summary>
    /// OPERATION_SCHEDULE
    /// </summary>
    public class OperationSchedule
    {
        public virtual decimal? ScheduleId { get; set; }

        public virtual string NotesOnOperation { get; set; }
    }
}
