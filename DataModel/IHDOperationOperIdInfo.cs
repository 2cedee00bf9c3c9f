namespace EMRS.DataModel
{
    /// <summary>
    /// 手术ID参数 (no code reads a member of it)
    /// </summary>
    public class IHDOperationOperIdInfo
    {
    }
}
