using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 预出院病人清单
    /// </summary>
    public class IHDPreDischargePatList : List<IHDPreDischargePat>
    {
    }
}
