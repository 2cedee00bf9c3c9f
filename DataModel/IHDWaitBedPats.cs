/*
 * Waiting-list row with a wait number, patient identity and contact details, the department waited
 * for, diagnosis, admission condition, consulting doctor, and register and notification tracking.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 待床病人
    /// </summary>
    public class IHDWaitBedPats
    {
        public int? nWaitNo { get; set; }

        public string strPatientID { get; set; }

        public string strName { get; set; }

        public string strNamePhonetic { get; set; }

        public string strSex { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public string strBirthPlace { get; set; }

        public string strIdentity { get; set; }

        public string strChargeType { get; set; }

        public string strMailingAddress { get; set; }

        /// <summary>
        /// The zip code is a string, so leading zeros survive.
        /// </summary>
        public string strZipCode { get; set; }

        public string strContactPerson { get; set; }

        public string strContactPhone { get; set; }

        public string strDeptWaitFor { get; set; }

        public string strClinicalDiagnosis { get; set; }

        /// <summary>
        /// Nullable enum; null is distinct from the enum's zero member.
        /// </summary>
        public IHDEnumPatAdmCondition? ePatAdmCondition { get; set; }

        public string strConsultDoctor { get; set; }

        public DateTime? dtRegisterDate { get; set; }

        public DateTime? dtLastNotingDate { get; set; }

        /// <summary>
        /// Plain nullable counter; nothing in the class increments it or updates dtLastNotingDate.
        /// </summary>
        public int? nNotifyTimes { get; set; }
    }
}
