using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 危重病人护理计划单模板集
    /// </summary>
    public class IHDCriticalTendPlanTemplateList : List<IHDCriticalTendPlanTemplate>
    {
    }
}
