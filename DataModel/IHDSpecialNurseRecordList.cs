using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 特护记录集
    /// </summary>
    public class IHDSpecialNurseRecordList : List<IHDSpecialNurseRecord>
    {
    }
}
