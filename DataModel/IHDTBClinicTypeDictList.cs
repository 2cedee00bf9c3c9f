using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊挂号类别列表
    /// </summary>
    public class IHDTBClinicTypeDictList : List<IHDTBClinicTypeDict>
    {
    }
}
