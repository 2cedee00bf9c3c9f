using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊流水账列表
    /// </summary>
    public class IHDTBDOutpBillItemsList : List<IHDTBDOutpBillItems>
    {
    }
}
