/*
 * Holds one default perform schedule for a FreqDesc and Administration pair, with a non-nullable
 * serial number that reads 0 when unset.
 */
namespace ModelMapping
{
    /// <summary>
    /// PERFORM_DEFAULT_SCHEDULE: 医嘱默认执行时间.
    /// </summary>
    public class PerformDefaultSchedule
    {
        public virtual decimal SerialNo { get; set; }

        public virtual string FreqDesc { get; set; }

        public virtual string Administration { get; set; }

        public virtual string DefaultSchedule { get; set; }
    }
}
