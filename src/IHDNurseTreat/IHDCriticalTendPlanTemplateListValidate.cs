namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 危重病人护理计划单模板集验证类
    /// </summary>
    public class IHDCriticalTendPlanTemplateListValidate : BaseValidate
    {
    }
}
