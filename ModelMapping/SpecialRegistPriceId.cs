/*
 * Keys a registration price by clinic type and charge type, both text.
 */
namespace ModelMapping
{
    /// <summary>
    /// SPECIAL_REGIST_PRICE 的主键
    /// </summary>
    public class SpecialRegistPriceId : CompositeKey
    {
        public string ClinicType { get; set; }

        public string ChargeType { get; set; }
    }
}
