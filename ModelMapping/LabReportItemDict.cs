/*
 * A report item row of LAB_REPORT_ITEM_DICT, keyed by ItemCode in Mappings; the other columns
 * describe the item's value range, default value and units.
 */
namespace ModelMapping
{
    /// <summary>
    /// 报告项目字典 LAB_REPORT_ITEM_DICT
    /// </summary>
    public class LabReportItemDict
    {
        public virtual string ItemCode { get; set; }

        public virtual string ItemName { get; set; }

        /// <summary>
        /// Both limits are nullable, so an item may have no lower or upper limit stored.
        /// </summary>
        public virtual decimal? LowerLimit { get; set; }

        public virtual decimal? UpperLimit { get; set; }

        public virtual decimal? MiniIncrement { get; set; }

        public virtual string DefaultValue { get; set; }

        public virtual string Notes { get; set; }

        public virtual string PrintContext { get; set; }

        public virtual string ResultType { get; set; }

        public virtual string Units { get; set; }
    }
}
