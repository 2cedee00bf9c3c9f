namespace ModelMapping
{
    /// <summary>
    /// DRUG_PRICE_LIST: 药价表.
    /// </summary>
    public class DrugPriceList
    {
        public virtual DrugPriceListId Id { get; set; }
    }
}
