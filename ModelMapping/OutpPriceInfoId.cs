/*
 * Keys an outpatient price by item class, code, spec and units; ItemClass is a single nullable
 * char.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_PRICE_INFO 的主键
    /// </summary>
    public class OutpPriceInfoId : CompositeKey
    {
        public char? ItemClass { get; set; }

        public string ItemCode { get; set; }

        public string ItemSpec { get; set; }

        public string Units { get; set; }
    }
}
