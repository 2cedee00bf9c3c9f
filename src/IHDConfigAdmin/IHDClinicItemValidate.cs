namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 临床项目校验类
    /// </summary>
    public class IHDClinicItemValidate : BaseValidate
    {
    }
}
