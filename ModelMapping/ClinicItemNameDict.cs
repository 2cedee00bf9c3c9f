namespace ModelMapping
{
    /// <summary>
    /// CLINIC_ITEM_NAME_DICT
    /// </summary>
    public class ClinicItemNameDict
    {
        public virtual ClinicItemNameDictId Id { get; set; }

        public virtual string ItemCode { get; set; }
    }
}
