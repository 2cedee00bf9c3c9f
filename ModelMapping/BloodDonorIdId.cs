using System;

namespace ModelMapping
{
    /// <summary>
    /// key of BLOOD_DONOR_ID
    /// </summary>
    public class BloodDonorIdId : CompositeKey
    {
        public string BloodDonorId { get; set; }

        public DateTime? BloodDate { get; set; }
    }
}
