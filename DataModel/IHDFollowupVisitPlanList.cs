using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 随访计划列表
    /// </summary>
    public class IHDFollowupVisitPlanList : List<IHDFollowupVisitPlan>
    {
    }
}
