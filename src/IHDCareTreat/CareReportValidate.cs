using EMRS.DataModel;

namespace DataDeal.IHDCareTreat
{
    /// <summary>
    /// 功能描述：护理记录单合法性性验证类
    /// </summary>
    public class CareReportValidate : BaseValidate
    {
    }
}
