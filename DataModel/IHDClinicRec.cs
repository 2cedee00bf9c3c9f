/*
 * Holds one outpatient medical record header: patient, visit date and number, identity, charge and
 * insurance type, department code and name, doctor, clinic type and registration time. Value-type
 * fields are nullable so absent data stays null, and IHDClinicRecList groups these rows.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 门诊病历记录
    /// </summary>
    public class IHDClinicRec
    {
        public string strPatientID { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public int? nVisitNO { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public int? nAge { get; set; }

        public string strIdentity { get; set; }

        public string strChargeType { get; set; }

        public string strInsuranceType { get; set; }

        public string strVisitDept { get; set; }

        /// <summary>
        /// Carried next to strVisitDept, so a display name travels with the department code.
        /// </summary>
        public string strDeptName { get; set; }

        public string strDoctor { get; set; }

        public string strClinicType { get; set; }

        public DateTime? dtRegisteringDate { get; set; }

        public int? nSerialNO { get; set; }
    }
}
