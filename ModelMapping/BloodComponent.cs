/*
 * Maps BLOOD_COMPONENT: a blood type code and name, its match text, a stop date, sort number,
 * useful life, temperature and unit.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// BLOOD_COMPONENT
    /// </summary>
    public class BloodComponent
    {
        public virtual string BloodType { get; set; }

        public virtual string BloodTypeName { get; set; }

        public virtual string BloodMatch { get; set; }

        public virtual DateTime? StopDate { get; set; }

        public virtual decimal? SortNum { get; set; }

        /// <summary>
        /// UsefulLife is a bare decimal? with no unit field of its own, and Temperature is text
        /// rather than a number.
        /// </summary>
        public virtual decimal? UsefulLife { get; set; }

        public virtual string Temperature { get; set; }

        public virtual string Unit { get; set; }
    }
}
