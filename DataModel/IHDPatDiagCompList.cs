using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人诊断对照列表
    /// </summary>
    public class IHDPatDiagCompList : List<IHDPatDiagComp>
    {
    }
}
