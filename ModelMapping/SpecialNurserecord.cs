/*
 * Holds one special nursing entry for a patient stay, identified by a non-nullable SerialNo. It
 * mixes dosage, urine and defecation amounts, temperature and other vital signs, the order it
 * refers to, and treatment text. It also keeps entry metadata: user name, DbUser, status, sign
 * time, print flag, and OtherUser with OtherTime.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// SPECIAL_NURSERECORD: 特护记录单，一行一条记录
    /// </summary>
    public class SpecialNurserecord
    {
        public virtual decimal SerialNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual DateTime? RecordTime { get; set; }

        public virtual decimal? ActualDosage { get; set; }

        public virtual decimal? Defecation { get; set; }

        public virtual decimal? Dosage { get; set; }

        public virtual decimal? ReserveDosage { get; set; }

        public virtual decimal? TemperatureValue { get; set; }

        public virtual decimal? TemperatureType { get; set; }

        public virtual decimal? Urine { get; set; }

        public virtual decimal? VolumeNuit { get; set; }

        public virtual string VolumeName { get; set; }

        /// <summary>
        /// OrderNo, OrderSubNo and OrderText together describe the order this entry refers to.
        /// </summary>
        public virtual decimal? OrderNo { get; set; }

        public virtual decimal? OrderSubNo { get; set; }

        public virtual string OrderText { get; set; }

        public virtual string Administration { get; set; }

        public virtual string DosageUnits { get; set; }

        /// <summary>
        /// Blood pressure, pulse, respiration and Sao2 are stored as text, not numbers, so a value
        /// such as "120" must be parsed before any arithmetic.
        /// </summary>
        public virtual string BloodPressure1 { get; set; }

        public virtual string BloodPressure2 { get; set; }

        public virtual string IllnessTreatment { get; set; }

        public virtual string Pulse { get; set; }

        public virtual string Respire { get; set; }

        public virtual string Sao2 { get; set; }

        public virtual string UserName { get; set; }

        public virtual decimal? PrintFlag { get; set; }

        public virtual string DbUser { get; set; }

        public virtual string Status { get; set; }

        public virtual DateTime? SignTime { get; set; }

        public virtual DateTime? OtherTime { get; set; }

        public virtual string OtherUser { get; set; }
    }
}
