namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_STOCK: STORAGE, DRUG_CODE, DRUG_SPEC, FIRM_ID, PACKAGE_SPEC, BATCH_NO.
    /// </summary>
    public class DrugStockId : CompositeKey
    {
        public virtual string Storage { get; set; }

        public virtual string DrugCode { get; set; }

        public virtual string DrugSpec { get; set; }

        public virtual string FirmId { get; set; }

        public virtual string PackageSpec { get; set; }

        public virtual string BatchNo { get; set; }
    }
}
