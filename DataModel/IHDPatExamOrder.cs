/*
 * Carries one examination order together with the patient's own details: name, phonetic name, sex,
 * birth date and place, identity, phone, mailing address and zip code. It also holds the order's
 * request, schedule, class, clinical and charge data. Unlike IHDPatExamMaster, it stores these
 * patient fields directly rather than through a basic-info object.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatExamOrder
    {
        public char? chLocalIDClass { get; set; }

        /// <summary>
        /// dCharges and dCosts are independent nullable doubles, and no relation between them is
        /// enforced here. Null means unset rather than zero.
        /// </summary>
        public double? dCharges { get; set; }

        public double? dCosts { get; set; }

        public DateTime? dtDateOfBirth { get; set; }

        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtScheduledDate { get; set; }

        public DateTime? dtVisitDate { get; set; }

        /// <summary>
        /// Mode, patient source and priority are nullable enums, so an order may leave any of them
        /// unset.
        /// </summary>
        public IHDEnumExamMode? eExamMode { get; set; }

        public IHDEnumPatientSource? ePatientSource { get; set; }

        public IHDEnumPatExamAppoPriIndi? ePriorityIndicator { get; set; }

        public int? nVisitID { get; set; }

        public int? nVisitNo { get; set; }

        public string strBirthPlace { get; set; }

        public string strChargeType { get; set; }

        public string strClinDiag { get; set; }

        public string strClinSymp { get; set; }

        public string strExamClass { get; set; }

        public string strExamGroup { get; set; }

        public string strExamNo { get; set; }

        public string strExamReason { get; set; }

        public string strExamSubClass { get; set; }

        public string strFacility { get; set; }

        public string strIdentity { get; set; }

        public string strMailingAddress { get; set; }

        public string strName { get; set; }

        public string strNamePhonetic { get; set; }

        public string strNotice { get; set; }

        public string strPatientID { get; set; }

        public string strPatientLocalID { get; set; }

        public string strPerformedBy { get; set; }

        public string strPhoneNumber { get; set; }

        public string strPhysSign { get; set; }

        public string strRelevantDiag { get; set; }

        public string strRelevantLabTest { get; set; }

        public string strReqDept { get; set; }

        public string strReqMemo { get; set; }

        public string strReqPhysician { get; set; }

        public string strSex { get; set; }

        public string strZipCode { get; set; }
    }
}
