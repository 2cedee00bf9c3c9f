using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术项目自带器械网络字典列表
    /// </summary>
    public class IHDOperationItemDataList : List<IHDOperationItemData>
    {
    }
}
