using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人转科信息列表
    /// </summary>
    public class IHDPatTransferInfoList : List<IHDPatTransferInfo>
    {
    }
}
