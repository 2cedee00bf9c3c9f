using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 配血信息列表
    /// </summary>
    public class IHDBloodMatchInfoList : List<IHDBloodMatchInfo>
    {
    }
}
