/*
 * Maps one line of a held prescription: the key object identifies the line, and the other
 * properties describe the drug, package, quantity and money, with numbers nullable.
 */
namespace ModelMapping
{
    /// <summary>
    /// DRUG_PRESC_DETAIL_TEMP: 住院病人处方暂存明细.
    /// </summary>
    public class DrugPrescDetailTemp
    {
        public virtual DrugPrescDetailTempId Id { get; set; }

        public virtual string DrugCode { get; set; }

        public virtual string DrugName { get; set; }

        public virtual string DrugSpec { get; set; }

        public virtual string FirmId { get; set; }

        public virtual string PackageSpec { get; set; }

        public virtual string PackageUnits { get; set; }

        /// <summary>
        /// Nullable; the class does not compute Costs or Payments from it.
        /// </summary>
        public virtual decimal? Quantity { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Payments { get; set; }
    }
}
