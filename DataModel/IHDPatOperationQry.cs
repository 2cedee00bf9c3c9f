namespace EMRS.DataModel
{
    /// <summary>
    /// 病人手术查询条件 (no code reads a member of it)
    /// </summary>
    public class IHDPatOperationQry
    {
    }
}
