/*
 * A flat record of one outpatient registration. It holds the patient's identity, sex and age, the
 * registration and visit dates, clinic type, department, doctor, charge and insurance types, and
 * the visit and serial numbers.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDOutpatientInfo
    {
        public string strDoctor { get; set; }

        public DateTime? dtRegisteringDate { get; set; }

        public DateTime? dtVisitDate { get; set; }

        /// <summary>
        /// Age is stored as a number rather than derived from a birth date, which this record does
        /// not hold.
        /// </summary>
        public int? nAge { get; set; }

        public int? nSerialNo { get; set; }

        public int? nVisitNo { get; set; }

        public string strChargeType { get; set; }

        public string strClinicType { get; set; }

        public string strDeptName { get; set; }

        public string strIdentity { get; set; }

        public string strInsuranceType { get; set; }

        public string strName { get; set; }

        public string strPatientId { get; set; }

        public string strSex { get; set; }

        public string strUnitName { get; set; }

        public string strVisitDept { get; set; }
    }
}
