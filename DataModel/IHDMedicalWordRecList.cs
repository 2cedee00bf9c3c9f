using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病案首页记录集
    /// </summary>
    public class IHDMedicalWordRecList : List<IHDMedicalWordRec>
    {
    }
}
