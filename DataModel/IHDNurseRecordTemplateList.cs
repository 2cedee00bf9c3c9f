using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录单模板集
    /// </summary>
    public class IHDNurseRecordTemplateList : List<IHDNurseRecordTemplate>
    {
    }
}
