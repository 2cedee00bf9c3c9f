namespace EMRS.DataModel
{
    /// <summary>
    /// 病人检查（验证类的参数）
    /// </summary>
    public class IHDPatExam
    {
    }
}
