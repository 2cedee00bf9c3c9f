/*
 * Maps BLOOD_DONOR_ID: a donor's name, work unit and birthday, identified by BloodDonorIdId, which
 * pairs donor id and blood date.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 献血者 BLOOD_DONOR_ID
    /// </summary>
    public class BloodDonorId
    {
        public virtual BloodDonorIdId Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string WorkUnit { get; set; }

        public virtual DateTime? Birthday { get; set; }
    }
}
