using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术名称列表
    /// </summary>
    public class IHDOperationNameList : List<IHDOperationName>
    {
    }
}
