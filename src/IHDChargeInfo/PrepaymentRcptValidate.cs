namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 类名：PrepaymentRcptValidate
    /// 功能说明：预交金收据表【PREPAYMENT_RCPT】验证类
    /// </summary>
    public class PrepaymentRcptValidate : BaseValidate
    {
    }
}
