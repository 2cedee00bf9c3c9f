/*
 * Maps one DOCT_DRUG_PRESC_DETAIL row, a drug line of an inpatient prescription, keyed by
 * prescription number and item number. Quantity and dosage are separate nullable amounts, with
 * dosage measured in DosageUnits. The drug is described by code, name, spec, firm and package.
 */
namespace ModelMapping
{
    /// <summary>
    /// DOCT_DRUG_PRESC_DETAIL: 医生开具的住院处方明细.
    /// </summary>
    public class DoctDrugPrescDetail
    {
        public virtual DoctDrugPrescDetailId Id { get; set; }

        public virtual string DrugCode { get; set; }

        public virtual string DrugName { get; set; }

        public virtual string DrugSpec { get; set; }

        public virtual string FirmId { get; set; }

        public virtual string PackageSpec { get; set; }

        public virtual string PackageUnits { get; set; }

        public virtual decimal? Quantity { get; set; }

        public virtual decimal? Dosage { get; set; }

        public virtual string DosageUnits { get; set; }

        public virtual string Administration { get; set; }

        public virtual string Frequency { get; set; }
    }
}
