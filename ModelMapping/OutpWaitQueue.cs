/*
 * Holds one entry of the outpatient waiting queue. The four-part key Id fixes registration date,
 * department, queue name and place in the queue. State, doctor, clinic, counsel number, referral
 * tag and the visit date and number are plain nullable columns.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// OUTP_WAIT_QUEUE: 门诊候诊队列
    /// </summary>
    public class OutpWaitQueue
    {
        public virtual OutpWaitQueueId Id { get; set; }

        public virtual string State { get; set; }

        public virtual decimal? WorkedIndicator { get; set; }

        public virtual string Doctor { get; set; }

        public virtual string ClinicLabel { get; set; }

        public virtual string ClinicName { get; set; }

        public virtual string CounselNo { get; set; }

        public virtual string ReferalTag { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitNo { get; set; }
    }
}
