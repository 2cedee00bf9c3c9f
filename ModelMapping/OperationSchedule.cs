/*
 * Maps one OPERATION_SCHEDULE row, which places a patient's visit in an operating room at a
 * scheduled time with a sequence number and a surgeon. Every property is nullable, including
 * ScheduleId, so a new instance has no id.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OPERATION_SCHEDULE: 手术安排
    /// </summary>
    public class OperationSchedule
    {
        public virtual decimal? ScheduleId { get; set; }

        public virtual string NotesOnOperation { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual DateTime? ScheduledDateTime { get; set; }

        public virtual string OperatingRoom { get; set; }

        public virtual string OperatingRoomNo { get; set; }

        public virtual decimal? Sequence { get; set; }

        public virtual string Surgeon { get; set; }

        public virtual decimal? AckIndicator { get; set; }
    }
}
