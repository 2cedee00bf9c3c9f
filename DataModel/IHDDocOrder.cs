/*
 * Holds one doctor's order row for an inpatient visit: order and sub-order numbers, timing, order
 * text and code, dose, route, duration, frequency, ordering department, doctor and nurse, status,
 * and billing and print flags. Enum-typed fields are nullable, so an unset value is null rather
 * than the enum's zero member. IHDDocOrderPatInfo pairs one of these with bed and patient data.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 医生医嘱（临时，未校对）
    /// </summary>
    public class IHDDocOrder
    {
        public string strPatientID { get; set; }
        public int? nVisitID { get; set; }
        public int? nOrderNo { get; set; }
        public int? nOrderSubNo { get; set; }
        public int? nQueryOrderNo { get; set; }
        public int? nQueryOrderSubNo { get; set; }
        public int? nStartStopIndicator { get; set; }
        public DateTime? dtStartDateTime { get; set; }
        public DateTime? dtOrderStartDateTime { get; set; }
        public IHDEnumOrderRepeatIndicator? eRepeatIndicator { get; set; }
        public IHDEnumOrderClass? eOrderClass { get; set; }
        public string strOrderText { get; set; }
        public string strOrderCode { get; set; }
        public double? dDosage { get; set; }
        public string strDosageUnits { get; set; }
        public string strAdministration { get; set; }
        public int? nDuration { get; set; }
        public string strDurationUnits { get; set; }
        public string strFrequency { get; set; }
        /// <summary>
        /// nFreqCounter, nFreqInterval and strFreqIntervalUnit are kept as separate fields; the
        /// class does not combine them or check them against strFrequency.
        /// </summary>
        public int? nFreqCounter { get; set; }
        public int? nFreqInterval { get; set; }
        public string strFreqIntervalUnit { get; set; }
        public string strFreqDetail { get; set; }
        public string strOrderingDept { get; set; }
        public string strDoctor { get; set; }
        public string strNurse { get; set; }
        public IHDEnumOrderStatus? eOrderStatus { get; set; }
        public DateTime? dtEnterDateTime { get; set; }
        public DateTime? dtProcessingDateTime { get; set; }
        public int? nDrugBillingAttr { get; set; }
        public int? nBillingAttr { get; set; }
        public int? nOrderPrintIndicator { get; set; }
        public int? nRelatedOrderNo { get; set; }
        public int? nRelatedOrderSubNo { get; set; }
        public string strOrderTypeName { get; set; }
        /// <summary>
        /// A string, unlike the int related order numbers above it.
        /// </summary>
        public string strRelativeNO { get; set; }
        public IHDEnumOrderPerformStatus? eOrderPerformStatus { get; set; }
        public string strPrintFlag { get; set; }
        public string strRelativeApplyType { get; set; }
    }
}
