/*
 * Gathers a combined view of one in-hospital patient. It holds the admission and ward-entry times,
 * bed and department, doctor in charge, nursing class and condition, money totals, charge type,
 * and personal and contact details.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatInHospitalSyntheticInfo
    {
        /// <summary>
        /// Prepayments, total charges and total costs are independent nullable doubles. No balance
        /// between them is computed here.
        /// </summary>
        public double? dPrepayments { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtAdmWardDateTime { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public double? dTotalCharges { get; set; }

        public double? dTotalCosts { get; set; }

        /// <summary>
        /// Nursing class and condition each appear twice: as a nullable enum and as a separate
        /// string (strNursingClass, strPatCondition). This class does not keep each pair in step.
        /// </summary>
        public IHDEnumNursingClass? eNursingClass { get; set; }

        public IHDEnumPatientStatus? ePatCondition { get; set; }

        public string strBedClass { get; set; }

        public string strBedClassName { get; set; }

        public string strBedLabel { get; set; }

        public string strChargeType { get; set; }

        public string strDeptCode { get; set; }

        public string strDeptName { get; set; }

        public string strDoctorInCharge { get; set; }

        public string strHomePhone { get; set; }

        public string strIdentity { get; set; }

        public string strInpNo { get; set; }

        public string strMailingAddress { get; set; }

        public string strName { get; set; }

        public string strNextOfKin { get; set; }

        public string strNursingClass { get; set; }

        public string strPatCondition { get; set; }

        public string strPatientID { get; set; }

        public string strSex { get; set; }

        public string strUnitInContract { get; set; }

        public string strDiagnosis { get; set; }

        public int? nVisitId { get; set; }

        public int? nBedNo { get; set; }
    }
}
