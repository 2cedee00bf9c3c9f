/*
 * Holds one item of a template bill, keyed by bill ID and item number in Id. Item class, code,
 * name, spec, units, amount and performer are plain columns.
 */
namespace ModelMapping
{
    /// <summary>
    /// TEMPLATE_BILL_ITEMS: 模板计价单的项目.
    /// </summary>
    public class TemplateBillItems
    {
        public virtual TemplateBillItemsId Id { get; set; }

        /// <summary>
        /// ItemClass is a string here, whereas OutpPriceInfoId keeps the same name as a char?.
        /// </summary>
        public virtual string ItemClass { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemSpec { get; set; }

        public virtual string Units { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual string PerformBy { get; set; }
    }
}
