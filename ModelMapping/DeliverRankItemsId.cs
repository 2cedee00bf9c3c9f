namespace ModelMapping
{
    /// <summary>
    /// The key of DELIVER_RANK_ITEMS: RELATED_SERIAL_NO, ITEM_NO, ITEM_SUB_NO.
    /// </summary>
    public class DeliverRankItemsId : CompositeKey
    {
        public virtual decimal RelatedSerialNo { get; set; }

        public virtual decimal ItemNo { get; set; }

        public virtual decimal ItemSubNo { get; set; }
    }
}
