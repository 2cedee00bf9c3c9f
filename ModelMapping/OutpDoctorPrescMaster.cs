/*
 * Maps one OUTP_DOCTOR_PRESC_MASTER row, keyed by visit date and visit number. It holds the
 * patient's id, name, sex, age, identity and charge type, along with the ordering and prescribing
 * staff.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_DOCTOR_PRESC_MASTER: 门诊用药主记录
    /// </summary>
    public class OutpDoctorPrescMaster
    {
        public virtual OutpDoctorPrescMasterId Id { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? OutpId { get; set; }

        /// <summary>
        /// VisitTime is a string, separate from the DateTime VisitDate in the key.
        /// </summary>
        public virtual string VisitTime { get; set; }

        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual decimal? Age { get; set; }

        public virtual string Identity { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string UnitInContract { get; set; }

        public virtual string OrderedBy { get; set; }

        public virtual string Prescriber { get; set; }

        public virtual decimal? ChargeFlag { get; set; }
    }
}
