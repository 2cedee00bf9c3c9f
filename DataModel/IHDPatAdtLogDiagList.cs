using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人状态动作及诊断列表
    /// </summary>
    public class IHDPatAdtLogDiagList : List<IHDPatAdtLogDiag>
    {
    }
}
