/*
 * Maps one OFFICIAL_DRUG_CATALOG row: an OfficialDrugCatalogId key and an optional constrained
 * level.
 */
namespace ModelMapping
{
    /// <summary>
    /// OFFICIAL_DRUG_CATALOG
    /// </summary>
    public class OfficialDrugCatalog
    {
        public virtual OfficialDrugCatalogId Id { get; set; }

        public virtual decimal? ConstrainedLevel { get; set; }
    }
}
