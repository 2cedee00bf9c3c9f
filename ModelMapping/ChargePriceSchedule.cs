namespace ModelMapping
{
    /// <summary>
    /// CHARGE_PRICE_SCHEDULE: 费别价格表
    /// </summary>
    public class ChargePriceSchedule
    {
        public virtual string ChargeType { get; set; }
    }
}
