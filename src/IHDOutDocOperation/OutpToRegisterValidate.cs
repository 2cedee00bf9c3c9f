namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// 门诊转挂号的数据校验：只有 BaseValidate 的检查
    /// </summary>
    public class OutpToRegisterValidate : BaseValidate
    {
    }
}
