using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊项目价格列表
    /// </summary>
    public class IHDTBDOutpPriceInfoList : List<IHDTBDOutpPriceInfo>
    {
    }
}
