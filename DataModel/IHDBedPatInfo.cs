/*
 * Joins one bed with the patient in it. It starts with bed fields like those in IHDBedInfo, then
 * adds the patient's ID and visit, and the admission, ward-admission and operating dates. It also
 * has identity details, the doctor in charge, diagnosis, allergy drugs, charge type and infection
 * text. Patient condition and nursing class are enums, while bed sex type and status are single
 * chars, as in IHDBedInfo.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDBedPatInfo
    {
        public int? nBedNo { get; set; }

        public string strWardCode { get; set; }

        public char? chBedSexType { get; set; }

        public string strDeptCode { get; set; }

        public string strBedLable { get; set; }

        public char? chBedStatus { get; set; }

        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtAdmWardDateTime { get; set; }

        public DateTime? dtOperatingDate { get; set; }

        public string strDoctorInCharge { get; set; }

        public IHDEnumPatientStatus? ePatientCondition { get; set; }

        public IHDEnumNursingClass? eNursingClass { get; set; }

        public string strDiagnosis { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public string strInpNo { get; set; }

        public string strAlergyDrugs { get; set; }

        public string strChargeType { get; set; }

        public string strInfection { get; set; }
    }
}
