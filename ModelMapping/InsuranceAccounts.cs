/*
 * An insurance account row of INSURANCE_ACCOUNTS, keyed in Mappings by InsuranceNo alone.
 * PatientId is therefore an ordinary column that several rows may share. The properties hold the
 * holder's personal data, the account's amounts and dates, and links to two related accounts.
 * NHibernate maps each one to its column by the naming rule in Mappings.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// INSURANCE_ACCOUNTS: 医保账户，键为医保编号（一个病人可有多个账户）
    /// </summary>
    public class InsuranceAccounts
    {
        /// <summary>
        /// The key, column INSURANCE_NO; NHibernate identifies the account by this value alone.
        /// </summary>
        public virtual string InsuranceNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual string Name { get; set; }

        public virtual string NamePhonetic { get; set; }

        public virtual string Sex { get; set; }

        public virtual DateTime? DateOfBirth { get; set; }

        public virtual DateTime? StartDateOfWork { get; set; }

        public virtual decimal? WorkingYears { get; set; }

        public virtual decimal? Salary { get; set; }

        public virtual string Unit { get; set; }

        public virtual string IdentityClass { get; set; }

        public virtual string InsuranceType { get; set; }

        /// <summary>
        /// Amounts are nullable decimals, so null means nothing is stored, which is not the same as
        /// zero.
        /// </summary>
        public virtual decimal? AccountRatedAmount { get; set; }

        public virtual decimal? PaymentBeginningLine { get; set; }

        public virtual decimal? AccountInitialAmount { get; set; }

        public virtual decimal? AccountBalance { get; set; }

        public virtual decimal? AccountReservedAmount { get; set; }

        /// <summary>
        /// The numbered pairs map to RELATED_INSURANCE_NO1, RELATIONSHIP1 and so on, since the rule
        /// puts no underscore before a digit.
        /// </summary>
        public virtual string RelatedInsuranceNo1 { get; set; }

        public virtual string Relationship1 { get; set; }

        public virtual string RelatedInsuranceNo2 { get; set; }

        public virtual string Relationship2 { get; set; }

        public virtual DateTime? CreateDate { get; set; }

        public virtual DateTime? ExpirationDate { get; set; }

        public virtual DateTime? LastDepositDate { get; set; }

        public virtual decimal? AccountStatus { get; set; }

        public virtual DateTime? CancelDate { get; set; }

        public virtual string CancelCause { get; set; }

        public virtual DateTime? UpdateDateTime { get; set; }

        public virtual string Operator { get; set; }

        public virtual string Nation { get; set; }

        public virtual string MaritalStatus { get; set; }

        public virtual string IdNo { get; set; }

        public virtual string DesignatedPoliclinic { get; set; }

        public virtual string DesignatedHospital { get; set; }

        public virtual decimal? WorkingStatus { get; set; }

        public virtual string FundType { get; set; }

        public virtual string SubsidyType { get; set; }

        public virtual decimal? AccountType { get; set; }

        public virtual decimal? StaffNum { get; set; }

        public virtual DateTime? SettleDate { get; set; }
    }
}
