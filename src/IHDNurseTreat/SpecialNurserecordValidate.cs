namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 特护记录单验证类
    /// </summary>
    public class SpecialNurserecordValidate : BaseValidate
    {
    }
}
