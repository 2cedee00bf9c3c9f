using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 活动类别字典集
    /// </summary>
    public class IHDActClassDictList : List<IHDActClassDict>
    {
    }
}
