using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 入院、转科登记病人列表
    /// </summary>
    public class IHDADTPatList : List<IHDADTPat>
    {
    }
}
