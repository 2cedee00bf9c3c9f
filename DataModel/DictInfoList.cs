using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 字典表的全部行, 一行一个数组.
    /// </summary>
    public class DictInfoList : List<object[]>
    {
    }
}
