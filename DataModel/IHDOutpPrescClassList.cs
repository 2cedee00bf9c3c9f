using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方类别列表
    /// </summary>
    public class IHDOutpPrescClassList : List<IHDOutpPrescClass>
    {
    }
}
