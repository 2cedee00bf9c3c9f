namespace ModelMapping
{
    /// <summary>
    /// DRUG_STOCK 的主键
    /// </summary>
    public class DrugStockId : CompositeKey
    {
        public string Storage { get; set; }

        public string DrugCode { get; set; }

        public string DrugSpec { get; set; }

        public string FirmId { get; set; }
    }
}
