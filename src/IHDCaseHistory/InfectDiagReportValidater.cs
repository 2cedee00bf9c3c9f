namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// Validator for the infection report interface; it adds no checks of its own.
    /// </summary>
    public class InfectDiagReportValidater : IInfectDiagReportValidater
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public InfectDiagReportValidater()
        {

        }
    }
}
