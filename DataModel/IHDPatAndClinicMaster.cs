/*
 * A flat record that joins a patient's personal and contact details with one clinic registration:
 * the visit date, clinic name, charge type and age.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人及其挂号信息
    /// </summary>
    public class IHDPatAndClinicMaster
    {
        public string strPatientID { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        /// <summary>
        /// Age is stored alongside dtDateOfBirth; the class does not derive one from the other, so
        /// a caller must set each.
        /// </summary>
        public int? nAge { get; set; }

        public string strIdentity { get; set; }

        public string strUnitInContract { get; set; }

        public string strClinicNamePhonetic { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public string strBitrhPlace { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public string strMailingAddress { get; set; }

        public string strZipCode { get; set; }

        public string strPhoneNumberHome { get; set; }

        public string strPatNamePhonetic { get; set; }

        public string strChargeType { get; set; }

        public string strInpuNO { get; set; }
    }
}
