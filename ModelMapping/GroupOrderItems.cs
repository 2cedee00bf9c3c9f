/*
 * Maps one item of an order group, keyed by group ID, item number and sub-number, with order text
 * and code, dosage, route and frequency details.
 */
namespace ModelMapping
{
    /// <summary>
    /// GROUP_ORDER_ITEMS: 医嘱组合项目.
    /// </summary>
    public class GroupOrderItems
    {
        public virtual GroupOrderItemsId Id { get; set; }

        public virtual decimal? RepeatIndicator { get; set; }

        public virtual string OrderClass { get; set; }

        public virtual string OrderText { get; set; }

        public virtual string OrderCode { get; set; }

        public virtual decimal? Dosage { get; set; }

        public virtual string DosageUnits { get; set; }

        public virtual string Administration { get; set; }

        public virtual string Frequency { get; set; }

        /// <summary>
        /// FreqCounter, FreqInterval and FreqIntervalUnit sit beside Frequency; nothing here
        /// derives one from the others.
        /// </summary>
        public virtual decimal? FreqCounter { get; set; }

        public virtual decimal? FreqInterval { get; set; }

        public virtual string FreqIntervalUnit { get; set; }

        public virtual string FreqDetail { get; set; }
    }
}
