namespace ModelMapping
{
    /// <summary>
    /// DRUG_STOCK
    /// </summary>
    public class DrugStock
    {
        public virtual DrugStockId Id { get; set; }

        public virtual decimal? SupplyIndicator { get; set; }
    }
}
