/*
 * A summary of one patient visit with admission and discharge details. It holds the discharge
 * disposition both as an enum and as a string, and it keeps the visit's operations and diagnoses
 * as nested lists.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDOutPatInfo
    {
        /// <summary>
        /// Starts as an empty list, as does clsListPatDiagnosis, so callers can iterate either one
        /// without a null check.
        /// </summary>
        public IHDPatOperationInfoList clsListPatOperationInfo { get; set; } = new IHDPatOperationInfoList();

        public DateTime? dtAdmissionDateTime { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public DateTime? dtDischargeDateTime { get; set; }

        /// <summary>
        /// This enum and strDischargeDisposition are set independently; nothing here keeps them in
        /// step.
        /// </summary>
        public IHDEnumDischargeDisposition? eDischargeDisposition { get; set; }

        public int? nVisitId { get; set; }

        public string strDeptDischargeFrom { get; set; }

        public string strDeptDischargeFromName { get; set; }

        public string strDischargeDisposition { get; set; }

        public string strDoctorInCharge { get; set; }

        public string strIdentity { get; set; }

        public string strInpNo { get; set; }

        public string strName { get; set; }

        public string strPatientId { get; set; }

        public string strSex { get; set; }

        public IHDPatDiagnosisList clsListPatDiagnosis { get; set; } = new IHDPatDiagnosisList();

        public string strAdmissionDept { get; set; }
    }
}
