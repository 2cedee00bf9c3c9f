using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊主记录列表
    /// </summary>
    public class IHDClinicMasterList : List<IHDClinicMaster>
    {
    }
}
