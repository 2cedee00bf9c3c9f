using System;

namespace ModelMapping
{
    /// <summary>
    /// BUSINESS_EVENT_MASTER_LOG: one row a client session (user, computer, operation and its result).
    /// </summary>
    public class BusinessEventMasterLog
    {
        public virtual string ClientId { get; set; }

        public virtual DateTime? AtDate { get; set; }

        public virtual string UserId { get; set; }

        public virtual string ComputerId { get; set; }

        public virtual decimal? BusinessOperateId { get; set; }

        public virtual decimal? BusinessResult { get; set; }
    }
}
