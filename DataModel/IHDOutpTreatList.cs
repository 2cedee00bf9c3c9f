using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊治疗记录列表
    /// </summary>
    public class IHDOutpTreatList : List<IHDOutpTreat>
    {
    }
}
