using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动索引集
    /// </summary>
    public class IHDActIndexInfoList : List<IHDActIndexInfo>
    {
    }
}
