using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 转介诊断清单
    /// </summary>
    public class IHDReferralList : List<IHDReferral>
    {
    }
}
