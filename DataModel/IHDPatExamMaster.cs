/*
 * Carries the master record of one examination. It holds the patient's basic information and the
 * request, schedule, specimen-receipt, exam and report times. It also holds the patient source,
 * priority and result status, the charge amounts, the clinical findings, and the requesting,
 * performing, reporting and verifying staff. Every value member is nullable or a string.
 */
using System;

namespace EMRS.DataModel
{
    public class IHDPatExamMaster
    {
        public char? chLocalIDClass { get; set; }

        /// <summary>
        /// Constructed as a new IHDPatBasicInfo, so the property is non-null on a fresh object and
        /// its members can be set directly. The strPatientID property of this class is separate,
        /// and this class does not keep the two in step.
        /// </summary>
        public IHDPatBasicInfo clsPatBasicInfo { get; set; } = new IHDPatBasicInfo();

        /// <summary>
        /// dCharges and dCosts are two independent nullable doubles. This class defines no relation
        /// between them, and null means unset, not zero.
        /// </summary>
        public double? dCharges { get; set; }

        public double? dCosts { get; set; }

        public DateTime? dtExamDateTime { get; set; }

        public DateTime? dtReportDateTime { get; set; }

        public DateTime? dtReqDateTime { get; set; }

        public DateTime? dtScheduledDate { get; set; }

        public DateTime? dtSpmRecvedDate { get; set; }

        public DateTime? dtVisitDate { get; set; }

        public IHDEnumExamMode? eExamMode { get; set; }

        public IHDEnumPatientSource? ePatientSource { get; set; }

        public IHDEnumPatExamAppoPriIndi? ePriorityIndicator { get; set; }

        public IHDEnumResultStatus? eResultStatus { get; set; }

        public int? nChargeIndicator { get; set; }

        public int? nVisitID { get; set; }

        public int? nVisitNo { get; set; }

        public string strClinDiag { get; set; }

        public string strClinSymp { get; set; }

        public string strDevice { get; set; }

        public string strErrorComment { get; set; }

        public string strExamClass { get; set; }

        public string strExamGroup { get; set; }

        public string strExamNo { get; set; }

        public string strExamReason { get; set; }

        public string strExamSubClass { get; set; }

        public string strFacility { get; set; }

        public string strNotice { get; set; }

        public string strPatientID { get; set; }

        public string strPatientLocalID { get; set; }

        public string strPerformedBy { get; set; }

        public string strPhysSign { get; set; }

        public string strRelevantDiag { get; set; }

        public string strRelevantLabTest { get; set; }

        public string strReporter { get; set; }

        public string strReqDept { get; set; }

        public string strReqMemo { get; set; }

        public string strReqPhysician { get; set; }

        public string strTechnician { get; set; }

        public string strTreatProcess { get; set; }

        public string strVerifier { get; set; }
    }
}
