namespace ModelMapping
{
    /// <summary>
    /// DRUG_PRICE_LIST: 药品价格表.
    /// </summary>
    public class DrugPriceList
    {
        public virtual DrugPriceListId Id { get; set; }
    }
}
