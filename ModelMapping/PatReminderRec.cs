/*
 * Holds one reminder for a patient stay. Patient, visit and item number come from Id, while entry
 * date, reminder date, text and operator are nullable columns.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// PAT_REMINDER_REC: 病人护嘱（提醒）记录.
    /// </summary>
    public class PatReminderRec
    {
        public virtual PatReminderRecId Id { get; set; }

        public virtual DateTime? EnterDate { get; set; }

        public virtual DateTime? ReminderDate { get; set; }

        public virtual string Context { get; set; }

        public virtual string Operator { get; set; }
    }
}
