using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 申请单检验项目列表
    /// </summary>
    public class IHDPatBloodTestList : List<IHDPatBloodTest>
    {
    }
}
