namespace ModelMapping
{
    /// <summary>
    /// The key of CUR_PRICES: ITEM_CLASS, ITEM_CODE, ITEM_SPEC, UNITS.
    /// </summary>
    public class CurPricesId : CompositeKey
    {
        public virtual string ItemClass { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemSpec { get; set; }

        public virtual string Units { get; set; }
    }
}
