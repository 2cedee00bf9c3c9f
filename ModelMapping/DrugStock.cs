namespace ModelMapping
{
    /// <summary>
    /// DRUG_STOCK: 药品库存.
    /// </summary>
    public class DrugStock
    {
        public virtual DrugStockId Id { get; set; }
    }
}
