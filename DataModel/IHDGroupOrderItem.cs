/*
 * One order inside an order set, sharing strGroupOrderID with IHDGroupOrder and placed by item and
 * sub-item number. It holds the repeat indicator, class, text and code, dosage, administration and
 * frequency.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱组合项目
    /// </summary>
    public class IHDGroupOrderItem
    {
        public string strGroupOrderID { get; set; }
        public int? nItemNo { get; set; }
        public int? nItemSubNo { get; set; }
        public IHDEnumOrderRepeatIndicator? eRepeatIndicator { get; set; }
        public IHDEnumOrderClass? eOrderClass { get; set; }
        public string strOrderText { get; set; }
        public string strOrderCode { get; set; }
        public double? dDosage { get; set; }
        public string strDosageUnits { get; set; }
        public string strAdministration { get; set; }
        public string strFrequency { get; set; }
        /// <summary>
        /// Frequency appears as text, as a count per interval with unit, and as free detail;
        /// nothing here reconciles them.
        /// </summary>
        public int? nFreqCounter { get; set; }
        public int? nFreqInterval { get; set; }
        public string strFreqIntervalUnit { get; set; }
        public string strFreqDetail { get; set; }
    }
}
