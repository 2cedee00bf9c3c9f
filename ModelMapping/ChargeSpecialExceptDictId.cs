namespace ModelMapping
{
    /// <summary>
    /// The key of CHARGE_SPECIAL_EXCEPT_DICT: CHARGE_TYPE, ITEM_CLASS, ITEM_CODE, ITEM_SPEC.
    /// </summary>
    public class ChargeSpecialExceptDictId : CompositeKey
    {
        public virtual string ChargeType { get; set; }

        public virtual string ItemClass { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemSpec { get; set; }
    }
}
