/*
 * Composite key of a quality-control message. Its parts are non-nullable, so a new key holds
 * VisitId 0 and IssuedDateTime DateTime.MinValue until they are set.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of MEDICAL_QC_MSG.
    /// </summary>
    public class MedicalQcMsgId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual DateTime IssuedDateTime { get; set; }

        public virtual string QcMsgCode { get; set; }
    }
}
