using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历记录列表
    /// </summary>
    public class IHDClinicRecList : List<IHDClinicRec>
    {
    }
}
