namespace EMRS.DataModel
{
    /// <summary>
    /// 病人检查查询条件.
    /// </summary>
    public class IHDPatExamQry
    {
    }
}
