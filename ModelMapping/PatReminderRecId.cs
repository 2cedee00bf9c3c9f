namespace ModelMapping
{
    /// <summary>
    /// The key of PAT_REMINDER_REC.
    /// </summary>
    public class PatReminderRecId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
