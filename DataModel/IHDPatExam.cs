/*
 * Carries one examination of a patient and the list of that exam's items. It holds the request,
 * schedule, exam and report times, the requesting department and physician, clinical findings, and
 * the performing and reporting staff. All scalar members are nullable or strings, so a partly
 * filled record can be represented.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatExam
    {
        /// <summary>
        /// Set to a new empty IHDPatExamItemList when the object is constructed, so items can be
        /// added at once without a null check. Assigning null to the property later removes that
        /// guarantee.
        /// </summary>
        public IHDPatExamItemList clsListPatExamItem { get; set; } = new IHDPatExamItemList();

        public DateTime? dtExamDateTime { get; set; }

        public DateTime? dtReportDateTime { get; set; }

        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtScheculedDateTime { get; set; }

        public DateTime? dtVisitDate { get; set; }

        /// <summary>
        /// Mode, priority and result status are nullable enums. Null means the value was not set,
        /// which is distinct from every enum member.
        /// </summary>
        public IHDEnumExamMode? eExamMode { get; set; }

        public IHDEnumPatExamAppoPriIndi? ePriorityIndicator { get; set; }

        public IHDEnumResultStatus? eResultStatus { get; set; }

        public int? nVistiID { get; set; }

        public int? nVistiNO { get; set; }

        public string strClinDiag { get; set; }

        public string strClinSymp { get; set; }

        public string strExamClass { get; set; }

        public string strExamGroup { get; set; }

        public string strExamNo { get; set; }

        public string strExamReason { get; set; }

        public string strExamSubClass { get; set; }

        public string strFacility { get; set; }

        public string strName { get; set; }

        public string strPatientID { get; set; }

        public string strPerformedBy { get; set; }

        public string strPerformedByName { get; set; }

        public string strPhysSign { get; set; }

        public string strRelevantDiag { get; set; }

        public string strRelevantLabTest { get; set; }

        public string strReporter { get; set; }

        public string strReqDeptCode { get; set; }

        public string strReqDeptName { get; set; }

        public string strReqMemo { get; set; }

        public string strReqPhysician { get; set; }

        public string strStudyUID { get; set; }

        public string strTechnician { get; set; }

        public string strTreatProcess { get; set; }
    }
}
