/*
 * Keys a queue entry by registration date, department, queue name and sequence number.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// OUTP_WAIT_QUEUE的键
    /// </summary>
    public class OutpWaitQueueId : CompositeKey
    {
        /// <summary>
        /// This is not nullable: a key built without setting it carries DateTime.MinValue, and an
        /// unset QueueSequence likewise reads 0.
        /// </summary>
        public DateTime RegisterDate { get; set; }

        public string RegisterDept { get; set; }

        public string QueueName { get; set; }

        public decimal QueueSequence { get; set; }
    }
}
