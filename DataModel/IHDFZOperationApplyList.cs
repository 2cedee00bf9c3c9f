using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 主持科室会诊手术实施情况列表
    /// </summary>
    public class IHDFZOperationApplyList : List<IHDFZOperationApply>
    {
    }
}
