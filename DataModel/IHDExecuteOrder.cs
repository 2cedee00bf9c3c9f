/*
 * Carries one pending order for a patient visit together with the patient's name and bed label.
 * Besides the order numbers, class, text and code, it holds dosage and administration, duration
 * and frequency, schedule and result, the people who ordered, stopped and handled it, status,
 * enter and stop times and billing attributes. Every value-typed property is nullable, so any of
 * them can be left unset.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人待执行医嘱
    /// </summary>
    public class IHDExecuteOrder
    {
        public string strPatientID { get; set; }
        public int? nVisitID { get; set; }
        public string strName { get; set; }
        public string strBedLabel { get; set; }
        public int? nOrderNo { get; set; }
        public int? nOrderSubNo { get; set; }
        /// <summary>
        /// A second order-number pair held apart from nOrderNo and nOrderSubNo; nothing here
        /// relates the two pairs.
        /// </summary>
        public int? nQueryOrderNo { get; set; }
        public int? nQueryOrderSubNo { get; set; }
        public DateTime? dtStartDateTime { get; set; }
        public IHDEnumOrderRepeatIndicator? eRepeatIndicator { get; set; }
        public IHDEnumOrderClass? eOrderClass { get; set; }
        public string strOrderText { get; set; }
        public string strOrderCode { get; set; }
        public double? dDosage { get; set; }
        public string strDosageUnits { get; set; }
        public string strAdministration { get; set; }
        public int? nDuration { get; set; }
        public string strDurationUnits { get; set; }
        /// <summary>
        /// Frequency is held as text, as a counter per interval with its unit, and as free detail;
        /// nothing here keeps them consistent.
        /// </summary>
        public string strFrequency { get; set; }
        public int? nFreqCounter { get; set; }
        public int? nFreqinterval { get; set; }
        public string strFreqintervalUnit { get; set; }
        public string strFreqDetail { get; set; }
        public string strPerformSchedule { get; set; }
        public string strPerformResult { get; set; }
        public string strOrderingDept { get; set; }
        public string strDoctor { get; set; }
        public string strNurse { get; set; }
        public IHDEnumOrderStatus? eOrderStatus { get; set; }
        public DateTime? dtEnterDateTime { get; set; }
        /// <summary>
        /// Two stop timestamps sit side by side; this type neither orders nor compares them.
        /// </summary>
        public DateTime? dtStopDateTime { get; set; }
        public DateTime? dtStopOrderDateTime { get; set; }
        public string strStopDoctor { get; set; }
        public string strStopNurse { get; set; }
        public int? nDrugBillingAttr { get; set; }
        public int? nBillingAttr { get; set; }
        public DateTime? dtBillingDateTime { get; set; }
    }
}
