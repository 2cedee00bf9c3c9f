namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术预约申请病人名单验证 (IHDPatOperApplyListRules checks its parameters itself)
    /// </summary>
    public class IHDPatOperApplyListValidate
    {
    }
}
