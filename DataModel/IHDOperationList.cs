using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术列表
    /// </summary>
    public class IHDOperationList : List<IHDOperation>
    {
    }
}
