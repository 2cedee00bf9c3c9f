using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方列表
    /// </summary>
    public class IHDOutpPrescList : List<IHDOutpPresc>
    {
    }
}
