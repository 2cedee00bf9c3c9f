/*
 * Maps one CHARGE_SPECIAL_ITEM_DICT row keyed by ChargeSpecialItemDictId. The proportion is held
 * as a separate numerator and denominator, with a free limit.
 */
namespace ModelMapping
{
    /// <summary>
    /// CHARGE_SPECIAL_ITEM_DICT: 收费特殊项目.
    /// </summary>
    public class ChargeSpecialItemDict
    {
        public virtual ChargeSpecialItemDictId Id { get; set; }

        public virtual decimal? ProportionNumerator { get; set; }

        public virtual decimal? ProportionDenominator { get; set; }

        public virtual decimal? FreeLimit { get; set; }
    }
}
