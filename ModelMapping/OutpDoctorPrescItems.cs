/*
 * Maps one OUTP_DOCTOR_PRESC_ITEMS row: a prescribed drug keyed by visit date, visit number, item
 * number and sub-number. It carries the drug's class, code, name, spec and firm, the dose per
 * time, frequency and days, quantities in several units, the administration, and costs and
 * payments.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_DOCTOR_PRESC_ITEMS: 门诊医生处方明细
    /// </summary>
    public class OutpDoctorPrescItems
    {
        public virtual OutpDoctorPrescItemsId Id { get; set; }

        public virtual string PhamClass { get; set; }

        public virtual string PhamCode { get; set; }

        public virtual string PhamName { get; set; }

        public virtual string PhamSpec { get; set; }

        public virtual string FirmId { get; set; }

        /// <summary>
        /// PerAmount with PUnits, Amount with Units, and Numbers with NUnits are separate
        /// quantity-unit pairs, and nothing here converts between them.
        /// </summary>
        public virtual decimal? PerAmount { get; set; }

        public virtual string PUnits { get; set; }

        public virtual string Frequency { get; set; }

        public virtual decimal? Days { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual decimal? Repetition { get; set; }

        public virtual string Units { get; set; }

        public virtual decimal? Numbers { get; set; }

        public virtual string NUnits { get; set; }

        public virtual decimal? NumberPerPackage { get; set; }

        public virtual string Administration { get; set; }

        public virtual string PerformedBy { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Payments { get; set; }

        public virtual string Notes { get; set; }
    }
}
