/*
 * Insurance account record that combines the holder's identity and work details with five account
 * amounts. It also holds two related account links with their relationships, and dates for
 * creation, expiry, last deposit, cancellation, update and settlement. Status and type codes
 * complete it. Every value-type member is nullable, so an unset column stays null rather than
 * zero.
 */
using System;

namespace EMRS.DataModel
{
    public class InsuranceAccount
    {
        public string strInsuranceNO { get; set; }

        public string strPatientID { get; set; }

        public string strName { get; set; }

        public string strNamePhonetic { get; set; }

        public string strSex { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public DateTime? dtStartDateOfWork { get; set; }

        public int? nWorkingYears { get; set; }

        public double? dSalary { get; set; }

        public string strUnit { get; set; }

        public string strIdentityClass { get; set; }

        public string strInsuranceType { get; set; }

        /// <summary>
        /// Amounts are independent nullable doubles; nothing here derives the balance from the
        /// initial or reserved amounts, and double can round decimal currency values.
        /// </summary>
        public double? dAccountRatedAmount { get; set; }

        public double? dPaymentBeginningLine { get; set; }

        public double? dAccountInitialAmount { get; set; }

        public double? dAccountBalance { get; set; }

        public double? dAccountReservedAmount { get; set; }

        /// <summary>
        /// Related numbers and relationships come as fixed pairs 1 and 2, so a third link would
        /// need new properties.
        /// </summary>
        public string strRelatedInsuranceNO1 { get; set; }

        public string strRelationship1 { get; set; }

        public string strRelatedInsuranceNO2 { get; set; }

        public string strRelationship2 { get; set; }

        public DateTime? dtCreateDate { get; set; }

        public DateTime? dtExpirationDate { get; set; }

        public DateTime? dtLastDepositDate { get; set; }

        /// <summary>
        /// Account status, working status and account type are plain ints with no enum, so the
        /// class does not constrain their codes.
        /// </summary>
        public int? nAccountStatus { get; set; }

        public DateTime? dtCancelDate { get; set; }

        public string strCancelCause { get; set; }

        public DateTime? dtUpdateDateTime { get; set; }

        public string strOperator { get; set; }

        public string strNation { get; set; }

        public string strMaritalStatus { get; set; }

        public string strIDNO { get; set; }

        public string strDesignatedPoliclinic { get; set; }

        public string strDesignatedHospital { get; set; }

        public int? nWorkingStatus { get; set; }

        public string strFundType { get; set; }

        public string strSubsidyType { get; set; }

        public int? nAccountType { get; set; }

        public int? nStaffNum { get; set; }

        public DateTime? dtSettleDate { get; set; }
    }
}
