namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 传染病上报卡验证器接口: 传染病上报卡的规则类由它检查参数，本身不加检查
    /// </summary>
    public interface IInfectDiagReportValidater
    {
    }
}
