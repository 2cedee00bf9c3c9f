/*
 * Full profile of one inpatient visit. It holds identity and demographics, contact and next-of-kin
 * details, and ward, department and bed. It adds admission and ward-entry times, diagnosis,
 * condition and nursing class, blood type, body measures, allergies, and money totals with a
 * settlement indicator. Codes often travel with display names, such as strWardCode with
 * strWardCodeName, strOccupation with strOccupationName and strPatientClass with
 * strPatientClassName; nothing here keeps each pair in step.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDInPatBasicInfo
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public string strWardCode { get; set; }

        public string strDeptCode { get; set; }

        public int? nBedNo { get; set; }

        public DateTime? dtAdmWardDateTime { get; set; }

        public string strDiagnosis { get; set; }

        public IHDEnumPatientStatus? ePatCondition { get; set; }

        public IHDEnumNursingClass? eNursingClass { get; set; }

        public string strDoctorInCharge { get; set; }

        public DateTime? dtOperatingDate { get; set; }

        /// <summary>
        /// Money values are nullable doubles, so totals may carry binary rounding error.
        /// </summary>
        public double? dPrepayments { get; set; }

        public double? dTotalCosts { get; set; }

        public double? dTotalCharges { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public string strInpNo { get; set; }

        public string strChargeType { get; set; }

        public string strNamePhonetic { get; set; }

        public string strBloodType { get; set; }

        /// <summary>
        /// Nullable, so true, false and unset are three distinct states, held apart from
        /// strBloodType.
        /// </summary>
        public bool? bBloodTypeRH { get; set; }

        public string strBirthPlace { get; set; }

        public DateTime? dtBirthDate { get; set; }

        public string strNextOfKin { get; set; }

        public string strNextOfKinPhone { get; set; }

        public string strOccupation { get; set; }

        /// <summary>
        /// Marital status is held twice, as text here and as a one-character code in
        /// chMaritalStatusCode; the two are not linked.
        /// </summary>
        public string strMaritalStatus { get; set; }

        public string strServiceAgency { get; set; }

        public string strIdentity { get; set; }

        public string strMailingAddress { get; set; }

        public string strZipCode { get; set; }

        public string strHomePhone { get; set; }

        public string strDeptName { get; set; }

        public DateTime? dtBillingDateTime { get; set; }

        public double? dBodyHeight { get; set; }

        public double? dBodyWeight { get; set; }

        public string strAlergyDrugs { get; set; }

        /// <summary>
        /// Stored beside dtBirthDate rather than derived from it, so the two can disagree.
        /// </summary>
        public int? nAge { get; set; }

        public string strOccupationName { get; set; }

        public string strDeptInCharge { get; set; }

        public string strWardCodeName { get; set; }

        public char? chMaritalStatusCode { get; set; }

        public string strBedLabel { get; set; }

        public IHDEnumSettledIndicator? eSettledIndicator { get; set; }

        public string strPatientClass { get; set; }

        public string strPatientClassName { get; set; }
    }
}
