using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 生命体征记录查询条件集
    /// </summary>
    public class IHDVitalSignsRecQryList : List<IHDVitalSignsRecQry>
    {
    }
}
