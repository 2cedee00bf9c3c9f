using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 卡片打印医嘱集
    /// </summary>
    public class IHDCardOrderList : List<IHDCardOrder>
    {
    }
}
