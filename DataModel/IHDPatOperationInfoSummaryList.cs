using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术安排概况查询结果列表
    /// </summary>
    public class IHDPatOperationInfoSummaryList : List<IHDPatOperationInfoSummary>
    {
    }
}
