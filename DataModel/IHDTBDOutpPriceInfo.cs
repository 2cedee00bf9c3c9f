/*
 * Price row: item class and receipt class as nullable chars, then item code, spec, units and
 * performer strings and a nullable double price.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊项目价格
    /// </summary>
    public class IHDTBDOutpPriceInfo
    {
        /// <summary>
        /// A char? holds one character at most, unlike the string class fields in other rows.
        /// </summary>
        public char? chItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public double? dPrice { get; set; }

        public string strPerformanceBy { get; set; }

        public char? chClassOnOutpRcpt { get; set; }
    }
}
