using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 生命体征记录集
    /// </summary>
    public class IHDVitalSignsRecList : List<IHDVitalSignsRec>
    {
    }
}
