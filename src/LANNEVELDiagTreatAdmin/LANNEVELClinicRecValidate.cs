namespace DataDeal.LANNEVELDiagTreatAdmin
{
    /// <summary>
    /// 门诊病历记录的数据校验：只有 BaseValidate 的检查
    /// </summary>
    public class LANNEVELClinicRecValidate : BaseValidate
    {
    }
}
