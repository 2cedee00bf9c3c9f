using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 暂存验证模式
    /// </summary>
    public enum IHDEnumSaveMarkMode
    {
        Save1,
        Save2
    }

    /// <summary>
    /// The save modes that a policy value such as "Save1|Save2" names.
    /// </summary>
    public class IHDEnumSaveMarkModeList : List<IHDEnumSaveMarkMode>
    {
    }
}
