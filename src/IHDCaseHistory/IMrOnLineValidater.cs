namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 在线病历验证器接口: 在线病历的规则类由它检查参数，本身不加检查
    /// </summary>
    public interface IMrOnLineValidater
    {
    }
}
