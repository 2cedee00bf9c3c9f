using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 数据源与索引关系集
    /// </summary>
    public class IHDDataSourceIndexList : List<IHDDataSourceIndex>
    {
    }
}
