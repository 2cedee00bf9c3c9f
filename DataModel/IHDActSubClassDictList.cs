using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动子类字典集
    /// </summary>
    public class IHDActSubClassDictList : List<IHDActSubClassDict>
    {
    }
}
