using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动索引临时记录集
    /// </summary>
    public class IHDActIndexTempList : List<IHDActIndexTemp>
    {
    }
}
