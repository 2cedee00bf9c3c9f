using ModelMapping;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 病人就诊业务DO操作Validater
    /// </summary>
    public class PatVisitValidate : BaseValidate
    {

    }
}
