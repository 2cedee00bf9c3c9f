using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病历时限集
    /// </summary>
    public class IHDTimeLineList : List<IHDTimeLine>
    {
    }
}
