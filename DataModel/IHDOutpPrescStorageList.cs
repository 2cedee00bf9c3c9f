using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方药房列表
    /// </summary>
    public class IHDOutpPrescStorageList : List<IHDOutpPrescStorage>
    {
    }
}
