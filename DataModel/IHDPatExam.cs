namespace EMRS.DataModel
{
    /// <summary>
    /// 病人检查.
    /// </summary>
    public class IHDPatExam
    {
    }
}
