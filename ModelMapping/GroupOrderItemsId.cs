namespace ModelMapping
{
    /// <summary>
    /// The key of GROUP_ORDER_ITEMS.
    /// </summary>
    public class GroupOrderItemsId : CompositeKey
    {
        public virtual string GroupOrderId { get; set; }

        public virtual decimal ItemNo { get; set; }

        public virtual decimal ItemSubNo { get; set; }
    }
}
