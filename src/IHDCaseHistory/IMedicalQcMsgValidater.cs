namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病历质控信息验证器接口: 质控信息的规则类由它检查参数，本身不加检查
    /// </summary>
    public interface IMedicalQcMsgValidater
    {
    }
}
