using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 检验模板列表
    /// </summary>
    public class IHDLabTestTemplateMasterList : List<IHDLabTestTemplateMaster>
    {
    }
}
