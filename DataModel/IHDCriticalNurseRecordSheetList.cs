using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 危重病人护理记录集
    /// </summary>
    public class IHDCriticalNurseRecordSheetList : List<IHDCriticalNurseRecord>
    {
    }
}
