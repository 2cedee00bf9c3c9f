using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术术中报告列表
    /// </summary>
    public class IHDOperationReportList : List<IHDOperationReport>
    {
    }
}
