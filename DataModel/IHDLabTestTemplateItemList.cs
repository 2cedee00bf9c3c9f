using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 检验模板项目列表
    /// </summary>
    public class IHDLabTestTemplateItemList : List<IHDLabTestTemplateItem>
    {
    }
}
