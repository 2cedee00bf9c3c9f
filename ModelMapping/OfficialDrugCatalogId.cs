/*
 * Key of a catalog entry made of three strings: charge type, drug code and drug spec.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of OFFICIAL_DRUG_CATALOG.
    /// </summary>
    public class OfficialDrugCatalogId : CompositeKey
    {
        public virtual string ChargeType { get; set; }

        public virtual string DrugCode { get; set; }

        public virtual string DrugSpec { get; set; }
    }
}
