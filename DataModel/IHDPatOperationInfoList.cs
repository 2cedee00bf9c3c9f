using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人手术信息列表
    /// </summary>
    public class IHDPatOperationInfoList : List<IHDPatOperationInfo>
    {
    }
}
