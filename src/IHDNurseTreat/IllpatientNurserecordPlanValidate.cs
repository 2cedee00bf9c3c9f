namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 病人护理记录计划验证类
    /// </summary>
    public class IllpatientNurserecordPlanValidate : BaseValidate
    {
    }
}
