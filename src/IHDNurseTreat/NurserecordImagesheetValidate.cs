namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录单内容集验证类
    /// </summary>
    public class NurserecordImagesheetValidate : BaseValidate
    {
    }
}
