/*
 * A row of ISOLATION_INDICATOR_DICT, keyed by its code in Mappings; SerialNo is a nullable
 * ordinary column.
 */
namespace ModelMapping
{
    /// <summary>
    /// ISOLATION_INDICATOR_DICT
    /// </summary>
    public class IsolationIndicatorDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string IsolationIndicatorCode { get; set; }

        public virtual string IsolationIndicatorName { get; set; }
    }
}
