/*
 * Queue entry for a registered visit. It holds register and visit dates, queue state and sequence,
 * clinic label, name and type, counsel number, doctor, patient identity, age, and charge and
 * insurance data.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDWaitQueueInfo
    {
        public DateTime? dtRegisterDate { get; set; }

        public DateTime? dtVisitDate { get; set; }

        /// <summary>
        /// eState and eWorkedIndicator are nullable enums, so null means not set, which is distinct
        /// from each enum's zero member.
        /// </summary>
        public IHDEnumWaitQueueState? eState { get; set; }

        public int? nQueueSequence { get; set; }

        public int? nVisitNO { get; set; }

        public IHDEnumWorkedIndicator? eWorkedIndicator { get; set; }

        public string strClinicLabel { get; set; }

        public string strClinicName { get; set; }

        public string strClinicType { get; set; }

        public string strCounselNO { get; set; }

        public string strDoctor { get; set; }

        public string strName { get; set; }

        public string strPatientID { get; set; }

        public string strQueueName { get; set; }

        public string strRegisterDept { get; set; }

        /// <summary>
        /// nSerialNO is separate from nQueueSequence and nVisitNO; nothing here relates them.
        /// </summary>
        public int? nSerialNO { get; set; }

        public string strSex { get; set; }

        /// <summary>
        /// Age is a stored whole number, not computed from a birth date.
        /// </summary>
        public int? nAge { get; set; }

        public string strChargeType { get; set; }

        public string strIdentity { get; set; }

        public string strInsuranceType { get; set; }

        public string strReferalTag { get; set; }
    }
}
