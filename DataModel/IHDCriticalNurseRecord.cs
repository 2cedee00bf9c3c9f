/*
 * Holds one timed entry on a critical-care nursing sheet: vital signs, pupil findings, intake and
 * output, treatment, the recording and signing users, a status and the linked order numbers.
 * Measurements are nullable doubles so a blank cell stays null rather than reading as zero.
 * Consciousness, respiration and pupil reactions are free text, while pupil sizes are numbers.
 * IHDCriticalNurseRecordSheetList collects these entries.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 危重病人护理记录
    /// </summary>
    public class IHDCriticalNurseRecord
    {
        public string strAdministration { get; set; }

        /// <summary>
        /// High and low pressures are two separate nullable values; the class does not check one
        /// against the other.
        /// </summary>
        public double? dBloodPressureHigh { get; set; }

        public double? dBloodPressureLow { get; set; }

        public string strConscious { get; set; }

        public double? dCVP { get; set; }

        public double? dDosage { get; set; }

        public double? dHeartRate { get; set; }

        public double? dInputFluidOrFoodCumulant { get; set; }

        public string strInputFluidOrFoodName { get; set; }

        public double? dOxygen { get; set; }

        public string strPatientID { get; set; }

        public double? dPulse { get; set; }

        public string strPupilPhotoreactionLeft { get; set; }

        public string strPupilPhotoreactionRight { get; set; }

        public double? dPupilSizeLeft { get; set; }

        public double? dPupilSizeRight { get; set; }

        public DateTime? dtRecordTime { get; set; }

        public string strRespire { get; set; }

        /// <summary>
        /// A nullable long, wider than the int serial numbers on most other types here.
        /// </summary>
        public long? lSerialNo { get; set; }

        public double? dSPO2 { get; set; }

        public double? dTemperature { get; set; }

        public double? dTranspirationAmount { get; set; }

        public string strTranspirationColor { get; set; }

        public double? dTranspirationCumulant { get; set; }

        public string strTranspirationName { get; set; }

        public string strTreatment { get; set; }

        public string strUserName { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtSignTime { get; set; }

        /// <summary>
        /// A single nullable character; the class places no limit on which characters it holds.
        /// </summary>
        public char? chStatus { get; set; }

        public DateTime? dtOtherTime { get; set; }

        public string strOtherUser { get; set; }

        public int? nOrderNO { get; set; }

        public int? nSubOrderNO { get; set; }
    }
}
