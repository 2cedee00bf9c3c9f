/*
 * Maps one ORDERS_COSTS row: a priced item of an order, keyed by patient, visit, order number and
 * item number.
 */
namespace ModelMapping
{
    /// <summary>
    /// ORDERS_COSTS: 医嘱计价项目, one row an item of an order.
    /// </summary>
    public class OrdersCosts
    {
        public virtual OrdersCostsId Id { get; set; }

        /// <summary>
        /// OrderSubNo sits outside the key here, while OrdersId includes it, so within one patient,
        /// visit and order the item number alone tells the items apart.
        /// </summary>
        public virtual decimal? OrderSubNo { get; set; }

        public virtual string ItemClass { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemSpec { get; set; }

        public virtual string Units { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual decimal? TotalAmount { get; set; }

        public virtual decimal? Costs { get; set; }
    }
}
