using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动关联类型字典集
    /// </summary>
    public class IHDActLinkDictList : List<IHDActLinkDict>
    {
    }
}
