namespace DataDeal.LANNEVELOutDocOperation
{
    /// <summary>
    /// 门诊病历医嘱的数据校验：只有 BaseValidate 的检查
    /// </summary>
    public class OutpOrderDescValidate : BaseValidate
    {
    }
}
