/*
 * Keys ADT_LOG by patient, visit, ward, log time and action; VisitId and LogDateTime are
 * non-nullable, so an unset key reads as 0 and DateTime.MinValue.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of ADT_LOG.
    /// </summary>
    public class AdtLogId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual string WardCode { get; set; }

        public virtual DateTime LogDateTime { get; set; }

        public virtual string Action { get; set; }
    }
}
