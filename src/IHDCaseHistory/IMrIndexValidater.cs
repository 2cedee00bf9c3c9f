namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病历摘要验证器接口: 病历摘要的规则类由它检查参数，本身不加检查
    /// </summary>
    public interface IMrIndexValidater
    {
    }
}
