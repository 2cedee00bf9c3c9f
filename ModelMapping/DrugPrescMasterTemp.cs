/*
 * Maps the header of a held prescription, identified by its key object, with patient details,
 * prescription kind codes, money totals, the staff involved, the dispensary and a status.
 */
namespace ModelMapping
{
    /// <summary>
    /// DRUG_PRESC_MASTER_TEMP: 住院病人处方暂存主记录.
    /// </summary>
    public class DrugPrescMasterTemp
    {
        /// <summary>
        /// Key object; PatientId below is ordinary data and not part of identity.
        /// </summary>
        public virtual DrugPrescMasterTempId Id { get; set; }

        public virtual string PatientId { get; set; }

        public virtual string Name { get; set; }

        public virtual string NamePhonetic { get; set; }

        public virtual string Identity { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string UnitInContract { get; set; }

        /// <summary>
        /// PrescType, PrescSource, Repetition and Status are nullable decimals, so absent values
        /// read as null, not 0.
        /// </summary>
        public virtual decimal? PrescType { get; set; }

        public virtual string PrescAttr { get; set; }

        public virtual decimal? PrescSource { get; set; }

        public virtual decimal? Repetition { get; set; }

        /// <summary>
        /// Costs and Payments are kept as given; no total is computed from detail lines here.
        /// </summary>
        public virtual decimal? Costs { get; set; }

        public virtual decimal? Payments { get; set; }

        public virtual string OrderedBy { get; set; }

        public virtual string PrescribedBy { get; set; }

        public virtual string EnteredBy { get; set; }

        public virtual string Dispensary { get; set; }

        public virtual decimal? Status { get; set; }

        public virtual string QueueId { get; set; }
    }
}
