namespace EMRS.DataModel
{
    /// <summary>
    /// 病人检查查询条件（验证类的参数）
    /// </summary>
    public class IHDPatExamQry
    {
    }
}
