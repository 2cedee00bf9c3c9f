namespace ModelMapping
{
    /// <summary>
    /// The key of CLINIC_ITEM_NAME_DICT.
    /// </summary>
    public class ClinicItemNameDictId : CompositeKey
    {
        public virtual string ItemClass { get; set; }

        public virtual string ItemName { get; set; }
    }
}
