using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 检验单状态列表
    /// </summary>
    public class IHDLabResultStatusInfoList : List<IHDLabResultStatusInfo>
    {
    }
}
