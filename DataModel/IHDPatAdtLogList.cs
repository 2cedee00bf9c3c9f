using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人状态动作列表
    /// </summary>
    public class IHDPatAdtLogList : List<IHDPatAdtLog>
    {
    }
}
