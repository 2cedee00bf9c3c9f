namespace DataDeal.IHDReckoning
{
    /// <summary>
    /// 类名：ReckoningValidate
    /// 功能说明：医疗组与转科日志验证类
    /// </summary>
    public class ReckoningValidate : BaseValidate
    {
    }
}
