namespace ModelMapping
{
    /// <summary>
    /// CHARGE_PRICE_SCHEDULE: 收费价目, one row a charge type.
    /// </summary>
    public class ChargePriceSchedule
    {
        public virtual string ChargeType { get; set; }

        public virtual decimal? ChargeSpecialIndicator { get; set; }

        public virtual decimal? PriceCoeffNumerator { get; set; }

        public virtual decimal? PriceCoeffDenominator { get; set; }
    }
}
