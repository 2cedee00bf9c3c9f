using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊处方附加信息列表
    /// </summary>
    public class IHDTBDOutpOrderDescList : List<IHDTBDOutpOrderDesc>
    {
    }
}
