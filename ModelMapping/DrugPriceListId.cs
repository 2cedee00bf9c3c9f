namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_PRICE_LIST.
    /// </summary>
    public class DrugPriceListId : CompositeKey
    {
        public virtual string DrugCode { get; set; }

        public virtual string FirmId { get; set; }
    }
}
