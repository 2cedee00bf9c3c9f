using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人诊断列表
    /// </summary>
    public class IHDPatDiagnosisList : List<IHDPatDiagnosis>
    {
    }
}
