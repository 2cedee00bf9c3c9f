namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 检验单据类型验证类
    /// </summary>
    public class LabSheetMasterValidate : BaseValidate
    {
    }
}
