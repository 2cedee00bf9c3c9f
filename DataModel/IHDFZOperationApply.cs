/*
 * Flat carrier for one operation request: patient identity and stay, diagnosis, the requested
 * operation, its scale and anaesthesia method, the surgical team, notes, and request and schedule
 * times. Properties are grouped by type and sorted alphabetically within each group rather than by
 * meaning. Every numeric and date field is nullable and may be left unset.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术申请单(会诊手术申请): a row of OPERATION_APPLY, with the names of its operating dept and room
    /// </summary>
    public class IHDFZOperationApply
    {
        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtScheduleDateTime { get; set; }

        public int? nAge { get; set; }

        public int? nBedNo { get; set; }

        public int? nOperationNo { get; set; }

        public int? nScheduleID { get; set; }

        public int? nVisitID { get; set; }

        public string strAnesthesiaMethod { get; set; }

        public string strDeptStayed { get; set; }

        public string strDiagnosis { get; set; }

        public string strDoctorInCharge { get; set; }

        public string strEnteredBy { get; set; }

        /// <summary>
        /// The four assistants are separate string slots, so a team beyond the surgeon and four
        /// assistants has nowhere to go.
        /// </summary>
        public string strFirstAssistant { get; set; }

        public string strFourthAssistant { get; set; }

        public string strInfectStation { get; set; }

        public string strName { get; set; }

        public string strNotesOnOperation { get; set; }

        public string strOperatingDept { get; set; }

        public string strOperatingRoom { get; set; }

        public string strOperation { get; set; }

        /// <summary>
        /// Display names matching the codes in strOperatingDept and strOperatingRoom; nothing here
        /// ties each pair together.
        /// </summary>
        public string strOperationDeptName { get; set; }

        public string strOperationRoomName { get; set; }

        public string strOperationScale { get; set; }

        public string strPatientID { get; set; }

        public string strSecondAssistant { get; set; }

        public string strSex { get; set; }

        public string strSurgeon { get; set; }

        public string strThirdAssistant { get; set; }

        public string strXH { get; set; }
    }
}
