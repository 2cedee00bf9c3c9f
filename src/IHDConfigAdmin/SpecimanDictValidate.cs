namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 标本字典验证类
    /// </summary>
    public class SpecimanDictValidate : BaseValidate
    {
    }
}
