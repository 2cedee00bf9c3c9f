using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动索引检索条件集
    /// </summary>
    public class IHDActQueryList : List<IHDActQry>
    {
    }
}
