/*
 * Holds one patient's data for a communicable disease report: name, sex, mailing address, birth
 * date, occupation, admission and discharge times with their diagnoses, treatment result and
 * discharging department.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDCommunicableDiseaseInfo
    {
        public string strPatientID { get; set; }

        public string strName { get; set; }

        public string strSex { get; set; }

        public string strMailingAddress { get; set; }

        /// <summary>
        /// Nullable, so an unknown birth date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? dtDateOfBirth { get; set; }

        public string strOccupationName { get; set; }

        public DateTime? dtAdmissionDateTime { get; set; }

        public string strAdmissionDiagnosisDesc { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        public string strDischargeDiagnosisDesc { get; set; }

        public string strTreatResult { get; set; }

        public string strDeptDischargeFrom { get; set; }

        public string strDeptName { get; set; }
    }
}
