using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动关联集
    /// </summary>
    public class IHDActLinkInfoList : List<IHDActLinkInfo>
    {
    }
}
