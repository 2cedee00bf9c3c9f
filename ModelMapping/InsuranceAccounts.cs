namespace ModelMapping
{
    /// <summary>
    /// INSURANCE_ACCOUNTS: 医保账户
    /// </summary>
    public class InsuranceAccounts
    {
        public virtual string InsuranceNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual string InsuranceType { get; set; }
    }
}
