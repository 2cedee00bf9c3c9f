using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 输血申请单基本信息列表
    /// </summary>
    public class IHDBasicPatBloodApplyList : List<IHDBasicPatBloodApply>
    {
    }
}
