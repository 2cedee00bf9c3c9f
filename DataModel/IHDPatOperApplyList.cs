using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术申请单信息列表
    /// </summary>
    public class IHDPatOperApplyList : List<IHDPatOperApply>
    {
    }
}
