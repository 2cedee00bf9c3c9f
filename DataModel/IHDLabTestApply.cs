/*
 * Gathers one test request: test number, priority, patient details, visit data, specimen details,
 * request and result timestamps, ordering and performing parties, cost values, and status, billing
 * and print enums. Every value-type property is nullable, so an unset field reads as null rather
 * than a default value.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 检验申请
    /// </summary>
    public class IHDLabTestApply
    {
        public string strTestNo { get; set; }

        public IHDEnumPriorityIndicator? ePriorityIndicator { get; set; }

        /// <summary>
        /// This reference starts as null, so reading clsPatBasicInfo.anything before it is assigned
        /// throws a NullReferenceException.
        /// </summary>
        public IHDPatBasicInfo clsPatBasicInfo { get; set; }

        public int? nVisitID { get; set; }

        public string strWorkingID { get; set; }

        public DateTime? dtExecuteDate { get; set; }

        public int? nAge { get; set; }

        public string strTestCause { get; set; }

        public string strRelevantClinicDiag { get; set; }

        public string strSpecimen { get; set; }

        public string strNotesForSpcm { get; set; }

        /// <summary>
        /// The specimen, request and result times are independent DateTime? values, and nothing
        /// here orders them. Calling .Value on an unset one throws an InvalidOperationException.
        /// </summary>
        public DateTime? dtSpcmReceivedDateTime { get; set; }

        public DateTime? dtSpcmSampleDateTime { get; set; }

        public DateTime? dtRequestedDateTime { get; set; }

        public string strOrderingDept { get; set; }

        public string strOrderingProvider { get; set; }

        public string strPerformedBy { get; set; }

        public IHDEnumResultStatus? eResultStatus { get; set; }

        public DateTime? dtResultsRptDateTime { get; set; }

        public string strTranscriptionist { get; set; }

        public string strVerifiedby { get; set; }

        public double? dCosts { get; set; }

        public double? dCharges { get; set; }

        public IHDEnumBillingIndicator? eBillingIndicator { get; set; }

        public IHDEnumPrintIndicator? ePrintIndicator { get; set; }

        public string strSubject { get; set; }

        public IHDEnumPatientSource? ePatientSource { get; set; }

        public DateTime? dtVisitDate { get; set; }

        /// <summary>
        /// nVisitNo is a separate field from nVisitID, and neither one is derived from the other.
        /// </summary>
        public int? nVisitNo { get; set; }
    }
}
