/*
 * Defines a report item: code, name, units, result type, default value, notes and print text, plus
 * nullable lower and upper limits and a minimum increment. The limits are stored as given, and
 * nothing here orders them.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 报告项目
    /// </summary>
    public class IHDLabReportItem
    {
        /// <summary>
        /// Comparisons with a null limit are false. For example, with dLowerLimit null, both 3.2
        /// &lt; dLowerLimit and 3.2 &gt;= dLowerLimit evaluate to false.
        /// </summary>
        public double? dLowerLimit { get; set; }

        public double? dMiniIncrement { get; set; }

        public double? dUpperLimit { get; set; }

        public string strDefaultValue { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strNotes { get; set; }

        public string strPrintContext { get; set; }

        public string strResultType { get; set; }

        public string strUnits { get; set; }
    }
}
