using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历单列表
    /// </summary>
    public class LANNEVELOutpMRList : List<IHDOutpMR>
    {
    }
}
