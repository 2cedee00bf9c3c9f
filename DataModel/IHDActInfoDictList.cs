using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动字典集
    /// </summary>
    public class IHDActInfoDictList : List<IHDActInfoDict>
    {
    }
}
