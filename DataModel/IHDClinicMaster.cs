/*
 * Holds one outpatient registration row for a patient visit: identity and phonetic name, visit
 * date and number, clinic type, department and doctor, registration status and time, fees, return
 * details and insurance. Every value-type field is nullable, so a missing column stays null
 * instead of becoming zero or DateTime.MinValue. The type is a plain property bag with no logic,
 * and IHDClinicMasterList groups these rows.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊主记录（挂号）
    /// </summary>
    public class IHDClinicMaster
    {
        public string strPatientID { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strName { get; set; }

        public string strNamePhonetic { get; set; }

        public string strSex { get; set; }

        public int? nAge { get; set; }

        public string strIdentity { get; set; }

        public string strChargeType { get; set; }

        public string strUnitInContract { get; set; }

        public string strClinicType { get; set; }

        public int? nFirstVisitIndicator { get; set; }

        public string strVisitDept { get; set; }

        public string strVisitSpecialClinic { get; set; }

        public string strDoctor { get; set; }

        public int? nMRProviderIndicator { get; set; }

        public int? nRegisterationStatus { get; set; }

        public DateTime? dtRegisteringDate { get; set; }

        public string strSymptom { get; set; }

        /// <summary>
        /// The four fee figures are separate nullable doubles; the class neither sums them nor
        /// checks dClinicCharge against the others.
        /// </summary>
        public double? dRegistFee { get; set; }

        public double? dClinicFee { get; set; }

        public double? dOtherFee { get; set; }

        public double? dClinicCharge { get; set; }

        public string strOperator { get; set; }

        public DateTime? dtReturnedDate { get; set; }

        public string strReturnedOperator { get; set; }

        public int? nSerialNO { get; set; }

        public string strVisitTimeDesc { get; set; }

        public int? nOutpId { get; set; }

        /// <summary>
        /// A single nullable character rather than a string, so it is null when no pay way is
        /// given.
        /// </summary>
        public char? chPayWay { get; set; }

        public string strDiagCode { get; set; }

        public string strClinicLabel { get; set; }

        public string strInsuranceType { get; set; }

        public string strInsuranceNo { get; set; }
    }
}
