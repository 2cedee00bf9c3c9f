namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 医保账户信息的数据校验类
    /// </summary>
    public class InsuranceAccountsValidate : BaseValidate
    {
    }
}
