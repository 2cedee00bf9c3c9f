/*
 * Describes one perform frequency by its text, a counter, an interval and the interval's units.
 */
namespace ModelMapping
{
    /// <summary>
    /// PERFORM_FREQ_DICT
    /// </summary>
    public class PerformFreqDict
    {
        public virtual decimal? SerialNo { get; set; }

        /// <summary>
        /// Has the same name and type as PerformDefaultSchedule.FreqDesc.
        /// </summary>
        public virtual string FreqDesc { get; set; }

        public virtual decimal? FreqCounter { get; set; }

        public virtual decimal? FreqInterval { get; set; }

        public virtual string FreqIntervalUnits { get; set; }
    }
}
