using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历列表
    /// </summary>
    public class IHDOutpMedrecList : List<IHDOutpMedrec>
    {
    }
}
