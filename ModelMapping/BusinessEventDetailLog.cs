using System;

namespace ModelMapping
{
    /// <summary>
    /// BUSINESS_EVENT_DETAIL_LOG: the business events of a client session, one row an event.
    /// </summary>
    public class BusinessEventDetailLog
    {
        public virtual decimal LogNo { get; set; }

        public virtual string ClientId { get; set; }

        public virtual DateTime? AtDate { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? BusinessOperateId { get; set; }
    }
}
