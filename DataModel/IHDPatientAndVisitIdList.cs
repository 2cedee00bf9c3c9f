using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人及就诊次数集
    /// </summary>
    public class IHDPatientAndVisitIdList : List<IHDPatientAndVisitId>
    {
    }
}
