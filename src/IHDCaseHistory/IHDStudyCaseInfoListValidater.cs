using ModelMapping;
namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病例讨论业务DO操作Validater
    /// </summary>

    public class IHDStudyCaseInfoListValidater: BaseValidate
    {
    }
}
