using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人状态变化动作列表
    /// </summary>
    public class IHDEnumPatStatusChgList : List<IHDEnumPatStatusChg>
    {
    }
}
