using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 普通病人或特殊病人的护理记录单内容集
    /// </summary>
    public class IHDNormalOrSpecialImageSheetList : List<IHDNurseRecordImageSheet>
    {
    }
}
