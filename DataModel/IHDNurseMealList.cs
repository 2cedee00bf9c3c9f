using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 所有病人的饮食及交代
    /// </summary>
    public class IHDNurseMealList : List<IHDNurseMeal>
    {
    }
}
