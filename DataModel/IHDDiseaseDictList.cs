using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 疾病模板列表
    /// </summary>
    public class IHDDiseaseDictList : List<IHDDiseaseDict>
    {
    }
}
