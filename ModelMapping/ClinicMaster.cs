namespace ModelMapping
{
    /// <summary>
    /// CLINIC_MASTER: 门诊就诊记录，键为病人ID、就诊日期和就诊序号
    /// </summary>
    public class ClinicMaster
    {
        public virtual ClinicMasterId Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Sex { get; set; }

        public virtual decimal? Age { get; set; }

        public virtual string ClinicType { get; set; }

        public virtual decimal? SerialNo { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string Identity { get; set; }

        public virtual string InsuranceType { get; set; }

        public virtual string Doctor { get; set; }
    }
}
