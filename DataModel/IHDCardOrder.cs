/*
 * One order prepared for card printing: patient name, ID and bed number, and order text and class.
 * It also has the dosage as a double with its units, administration, frequency with its detail,
 * the perform schedule, and start and stop times.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 卡片打印医嘱
    /// </summary>
    public class IHDCardOrder
    {
        public string strName { get; set; }

        public string strOrderText { get; set; }

        public string strFreqDetail { get; set; }

        public string strFrequency { get; set; }

        public double? dDosage { get; set; }

        public string strDosageUnits { get; set; }

        public string strAdministration { get; set; }

        public string strPerformSchedule { get; set; }

        public string strPatientId { get; set; }

        public DateTime? dtStartDateTime { get; set; }

        public DateTime? dtStopDateTime { get; set; }

        public int? nBedNo { get; set; }

        public IHDEnumOrderClass? eOrderClass { get; set; }
    }
}
