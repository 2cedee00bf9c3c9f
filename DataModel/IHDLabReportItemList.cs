using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 报告项目列表
    /// </summary>
    public class IHDLabReportItemList : List<IHDLabReportItem>
    {
    }
}
