/*
 * A flat record that joins a patient's name, bed, department, diagnosis and nursing class with one
 * order's text, dosage, administration, frequency and schedule. The record is keyed by patient,
 * visit, order number and sub-number. All value members are nullable.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 摆药卡信息
    /// </summary>
    public class IHDOrderLabelInfo
    {
        public string strPatientID { get; set; }
        public int? nVisitID { get; set; }
        public string strPatientName { get; set; }
        /// <summary>
        /// A nullable int, so an unknown bed number is null rather than zero.
        /// </summary>
        public int? nBedNo { get; set; }
        public string strDeptName { get; set; }
        public string strDiagnosis { get; set; }
        public IHDEnumNursingClass? eNursingClass { get; set; }
        public int? nOrderNo { get; set; }
        public int? nOrderSubNo { get; set; }
        public DateTime? dtStartDate { get; set; }
        public IHDEnumOrderRepeatIndicator? eOrderRepeatIndicator { get; set; }
        public string strOrderText { get; set; }
        public double? dDosage { get; set; }
        public string strDosageUnits { get; set; }
        public string strAdministration { get; set; }
        public string strFrequency { get; set; }
        public int? nFreqCounter { get; set; }
        /// <summary>
        /// Holds only the interval count; its unit is kept in strFreqIntervalUnits.
        /// </summary>
        public int? nFreqInterval { get; set; }
        public string strFreqIntervalUnits { get; set; }
        public string strPerformSchedule { get; set; }
        public IHDEnumOrderStatus? eOrderStatus { get; set; }
    }
}
