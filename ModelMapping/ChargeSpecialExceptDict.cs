/*
 * Maps one CHARGE_SPECIAL_EXCEPT_DICT row keyed by ChargeSpecialExceptDictId. The proportion is
 * held as a separate numerator and denominator, with a free limit.
 */
namespace ModelMapping
{
    /// <summary>
    /// CHARGE_SPECIAL_EXCEPT_DICT: 收费特殊例外.
    /// </summary>
    public class ChargeSpecialExceptDict
    {
        public virtual ChargeSpecialExceptDictId Id { get; set; }

        public virtual decimal? ProportionNumerator { get; set; }

        public virtual decimal? ProportionDenominator { get; set; }

        public virtual decimal? FreeLimit { get; set; }
    }
}
