namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 分类字典有效性验证的类。
    /// </summary>
    public class ActIndexTempValidate : BaseValidate
    {
    }
}
