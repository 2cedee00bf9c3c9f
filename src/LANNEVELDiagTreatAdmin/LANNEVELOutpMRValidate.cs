namespace DataDeal.LANNEVELDiagTreatAdmin
{
    /// <summary>
    /// 门诊病历单的数据校验：只有 BaseValidate 的检查
    /// </summary>
    public class LANNEVELOutpMRValidate : BaseValidate
    {
    }
}
