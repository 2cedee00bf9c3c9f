using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱集
    /// </summary>
    public class IHDOrderList : List<IHDOrder>
    {
    }
}
