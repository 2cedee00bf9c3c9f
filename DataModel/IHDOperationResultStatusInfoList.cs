using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术结果状态列表
    /// </summary>
    public class IHDOperationResultStatusInfoList : List<IHDOperationResultStatusInfo>
    {
    }
}
