/*
 * Maps BLOOD_REC, one row per blood unit by BloodId: its apply number, donor and blood date,
 * group, Rh and type, capacity, out date, source, gather date and out number.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 血液出库记录 BLOOD_REC
    /// </summary>
    public class BloodRec
    {
        public virtual string BloodId { get; set; }

        public virtual string ApplyNum { get; set; }

        /// <summary>
        /// BloodDonorId with BloodDate gives the two parts of BloodDonorIdId, the key of
        /// BLOOD_DONOR_ID.
        /// </summary>
        public virtual string BloodDonorId { get; set; }

        public virtual DateTime? BloodDate { get; set; }

        public virtual string BloodGroup { get; set; }

        public virtual string Rh { get; set; }

        public virtual string BloodType { get; set; }

        public virtual decimal? BloodCapacity { get; set; }

        public virtual DateTime? BloodOutDate { get; set; }

        public virtual string BloodSource { get; set; }

        public virtual DateTime? BloodGatherDate { get; set; }

        public virtual string BloodOutNum { get; set; }
    }
}
