namespace ModelMapping
{
    /// <summary>
    /// PRICE_ITEM_NAME_DICT
    /// </summary>
    public class PriceItemNameDict
    {
        public virtual PriceItemNameDictId Id { get; set; }

        public virtual string InputCode { get; set; }
    }
}
