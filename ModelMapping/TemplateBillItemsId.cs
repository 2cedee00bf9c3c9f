namespace ModelMapping
{
    /// <summary>
    /// The key of TEMPLATE_BILL_ITEMS: TEMPLATE_BILL_ID, ITEM_NO.
    /// </summary>
    public class TemplateBillItemsId : CompositeKey
    {
        public virtual string TemplateBillId { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
