namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_PRICE_LIST: DRUG_CODE, DRUG_SPEC, FIRM_ID.
    /// </summary>
    public class DrugPriceListId : CompositeKey
    {
        public virtual string DrugCode { get; set; }

        public virtual string DrugSpec { get; set; }

        public virtual string FirmId { get; set; }
    }
}
