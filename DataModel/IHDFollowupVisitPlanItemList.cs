using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 随访计划项目列表
    /// </summary>
    public class IHDFollowupVisitPlanItemList : List<IHDFollowupVisitPlanItem>
    {
    }
}
