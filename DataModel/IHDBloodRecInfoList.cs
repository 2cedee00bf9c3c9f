using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 血液出库信息列表
    /// </summary>
    public class IHDBloodRecInfoList : List<IHDBloodRecInfo>
    {
    }
}
