/*
 * Flat snapshot of one inpatient stay. It holds identity and demographics, ward, department and
 * bed, admission and ward-entry times, and diagnosis, condition and nursing class. It also holds
 * operation date, details and scale, charge type, allergies and running money totals. Every
 * value-typed property is nullable and may be left unset.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDINPatientInfo
    {
        public string strFlag { get; set; }

        public string strBaseInfo { get; set; }

        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strWardCode { get; set; }

        public string strDeptCode { get; set; }

        public int? nBedNo { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtAdmWardDateTime { get; set; }

        public string strDiagnosis { get; set; }

        public IHDEnumPatientStatus? ePatCondition { get; set; }

        public IHDEnumNursingClass? eNursingClass { get; set; }

        public string strDoctorInCharge { get; set; }

        public DateTime? dtOperatingDate { get; set; }

        public string strOperationInfo { get; set; }

        public DateTime? dtBillingDateTime { get; set; }

        /// <summary>
        /// Money values are nullable doubles, so sums may carry binary rounding error.
        /// </summary>
        public double? dPrepayments { get; set; }

        public double? dTotalCosts { get; set; }

        public double? dTotalCharges { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        /// <summary>
        /// Stored beside dtBirthDate rather than derived from it, so the two can disagree.
        /// </summary>
        public int? nAge { get; set; }

        public DateTime? dtBirthDate { get; set; }

        public string strChargeType { get; set; }

        public string strMailingAddress { get; set; }

        public string strPatientClass { get; set; }

        public string strAlergyDrugs { get; set; }

        public string strOperationScale { get; set; }
    }
}
