using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动数据源字典集
    /// </summary>
    public class IHDDataSourceDictList : List<IHDDataSourceDict>
    {
    }
}
