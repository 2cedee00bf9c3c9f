using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 采血单项目列表
    /// </summary>
    public class IHDLabSheetItemList : List<IHDLabSheetItem>
    {
    }
}
