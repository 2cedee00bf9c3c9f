/*
 * A row of INP_PRESC as NHibernate maps it. The composite Id locates it by patient, visit and item
 * number. PrescNo and PrescId are ordinary nullable columns and are not part of the key.
 */
namespace ModelMapping
{
    /// <summary>
    /// INP_PRESC: 住院处方（发往药房）.
    /// </summary>
    public class InpPresc
    {
        public virtual InpPrescId Id { get; set; }

        public virtual decimal? PrescNo { get; set; }

        public virtual string PrescId { get; set; }

        public virtual string ItemClass { get; set; }

        public virtual string DrugCode { get; set; }

        public virtual string DrugName { get; set; }

        public virtual string DrugSpec { get; set; }

        public virtual string FirmId { get; set; }

        public virtual string Units { get; set; }

        public virtual decimal? Repetition { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual decimal? Dosage { get; set; }

        public virtual string DosageUnits { get; set; }

        public virtual string Administration { get; set; }

        public virtual string Frequency { get; set; }

        /// <summary>
        /// Indicators are nullable decimals, so a null value stays distinct from 0.
        /// </summary>
        public virtual decimal? ProvidedIndicator { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Charges { get; set; }

        public virtual decimal? ChargeIndicator { get; set; }

        public virtual string Dispensary { get; set; }

        public virtual string PrescClass { get; set; }

        /// <summary>
        /// Maps to column MENO; the property name is used as it stands.
        /// </summary>
        public virtual string Meno { get; set; }
    }
}
