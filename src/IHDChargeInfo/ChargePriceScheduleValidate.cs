namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 类名：ChargePriceScheduleValidate
    /// 功能说明：收费价目表【CHARGE_PRICE_SCHEDULE】验证类
    /// </summary>
    public class ChargePriceScheduleValidate : BaseValidate
    {
    }
}
