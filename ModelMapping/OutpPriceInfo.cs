/*
 * Holds the price of one outpatient item; the item itself is identified through the four-part key
 * Id.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_PRICE_INFO: 门诊项目价格；项目类别与门诊收据类别各为一位代码
    /// </summary>
    public class OutpPriceInfo
    {
        public virtual OutpPriceInfoId Id { get; set; }

        /// <summary>
        /// This is double?, not decimal? like the amounts elsewhere, so it carries binary rounding:
        /// 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public virtual double? Price { get; set; }

        public virtual string PerformanceBy { get; set; }

        /// <summary>
        /// A char? holds exactly one character, or null when unset.
        /// </summary>
        public virtual char? ClassOnOutpRcpt { get; set; }
    }
}
