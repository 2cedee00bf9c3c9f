/*
 * Ties a charge type to a special indicator integer and to a price coefficient held as a separate
 * numerator and denominator.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 收费价目 (CHARGE_PRICE_SCHEDULE).
    /// </summary>
    public class IHDChangePriceSchedule
    {
        public string strChargeType { get; set; }

        public int? nChargeSpecialIndicator { get; set; }

        public int? nPriceCoeffNumerator { get; set; }

        public int? nPriceCoeffDenominator { get; set; }
    }
}
