using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 科室信息列表
    /// </summary>
    public class IHDDeptInfoList : List<IHDDeptInfo>
    {
    }
}
