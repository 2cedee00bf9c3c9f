using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人手术列表
    /// </summary>
    public class IHDPatOperationOrderList : List<IHDPatOperationOrder>
    {
    }
}
