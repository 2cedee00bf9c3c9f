namespace DataDeal.IHDSystemPolicy
{
    /// <summary>
    /// 系统策略的验证类接口
    /// </summary>
    public interface ISystemPolicyValidater
    {
    }
}
