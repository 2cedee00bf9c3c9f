/*
 * Flat record for one nursing entry that combines order references, vital readings, intake and
 * output figures and signing data. Pulse, respiration, SAO2 and both blood pressure parts are
 * strings. Dosages, temperature, urine and defecation are nullable doubles, so callers must parse
 * or format each kind to match its type.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 特护记录
    /// </summary>
    public class IHDSpecialNurseRecord
    {
        public double? dDosage { get; set; }

        public double? dReserveDosage { get; set; }

        public double? dTempratureValue { get; set; }

        public DateTime? dtRecordTime { get; set; }

        public double? dUrine { get; set; }

        public double? dVolumeNuit { get; set; }

        public long? lSerialNo { get; set; }

        public int? nOrderNo { get; set; }

        public int? nOrderSubNo { get; set; }

        /// <summary>
        /// Temperature type is a nullable int kept apart from dTempratureValue; the class does not
        /// interpret its codes.
        /// </summary>
        public int? nTempratureType { get; set; }

        public int? nVisitId { get; set; }

        public string strAdministration { get; set; }

        public string strBloodPressure1 { get; set; }

        public string strBloodPressure2 { get; set; }

        public string strDosageUnits { get; set; }

        public string strIllnessTreatment { get; set; }

        public string strOrderText { get; set; }

        public string strPatientId { get; set; }

        public string strPulse { get; set; }

        public string strRespire { get; set; }

        public string strUserName { get; set; }

        public string strVolumeName { get; set; }

        public string strSAO2 { get; set; }

        public int? nPrintFlag { get; set; }

        public string strDBUser { get; set; }

        public string strOtherUser { get; set; }

        /// <summary>
        /// Nullable char: it holds at most one character, and null when no status is set.
        /// </summary>
        public char? chStatus { get; set; }

        public DateTime? dtOtherTime { get; set; }

        public DateTime? dtSignTime { get; set; }

        /// <summary>
        /// dDosage, dReserveDosage and dActualDosage are independent; no member derives one from
        /// another.
        /// </summary>
        public double? dActualDosage { get; set; }

        public double? dDefecation { get; set; }
    }
}
