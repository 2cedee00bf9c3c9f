namespace ModelMapping
{
    /// <summary>
    /// The key of PRICE_ITEM_NAME_DICT.
    /// </summary>
    public class PriceItemNameDictId : CompositeKey
    {
        public virtual string ItemClass { get; set; }

        public virtual string ItemName { get; set; }
    }
}
