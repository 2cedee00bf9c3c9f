using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 存储手术ID参数列表
    /// </summary>
    public class IHDOperationOperIdInfoList : List<IHDOperationOperIdInfo>
    {
    }
}
