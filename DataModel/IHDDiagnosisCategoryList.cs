using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人诊断分类列表
    /// </summary>
    public class IHDDiagnosisCategoryList : List<IHDDiagnosisCategory>
    {
    }
}
