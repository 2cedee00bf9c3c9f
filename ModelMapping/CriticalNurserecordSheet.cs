/*
 * Maps one CRITICAL_NURSERECORD_SHEET row, a single timed entry on a critically ill patient's
 * nursing record, keyed by SerialNo. Observations such as blood pressure, pulse, temperature,
 * pupils, intake and output are nullable, so an entry can hold only some of them.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// CRITICAL_NURSERECORD_SHEET: 危重病人护理记录单，一行一条记录
    /// </summary>
    public class CriticalNurserecordSheet
    {
        /// <summary>
        /// Unlike most serial numbers in this model it is non-nullable, so a new instance reads 0
        /// until a value is assigned.
        /// </summary>
        public virtual decimal SerialNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual DateTime? RecordTime { get; set; }

        public virtual string Administration { get; set; }

        /// <summary>
        /// High and low pressure are kept as two separate numbers.
        /// </summary>
        public virtual decimal? BloodPressureHigh { get; set; }

        public virtual decimal? BloodPressureLow { get; set; }

        public virtual string Conscious { get; set; }

        public virtual decimal? Cvp { get; set; }

        public virtual decimal? Dosage { get; set; }

        public virtual decimal? HeartRate { get; set; }

        public virtual decimal? InputfluidOrFoodCumulant { get; set; }

        public virtual string InputfluidOrFoodName { get; set; }

        public virtual decimal? Oxygen { get; set; }

        public virtual decimal? Pulse { get; set; }

        /// <summary>
        /// The left and right pupils each have a reaction text and a numeric size.
        /// </summary>
        public virtual string PupilPhotoreactionL { get; set; }

        public virtual string PupilPhotoreactionR { get; set; }

        public virtual decimal? PupilSizeL { get; set; }

        public virtual decimal? PupilSizeR { get; set; }

        /// <summary>
        /// Respire is text, while Pulse and HeartRate are numbers.
        /// </summary>
        public virtual string Respire { get; set; }

        public virtual decimal? Spo2 { get; set; }

        public virtual decimal? Temperature { get; set; }

        public virtual decimal? TranspirationAmount { get; set; }

        public virtual string TranspirationColor { get; set; }

        public virtual decimal? TranspirationCumulant { get; set; }

        public virtual string TranspirationName { get; set; }

        public virtual string Treatment { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Status { get; set; }

        public virtual DateTime? SignTime { get; set; }

        public virtual string OtherUser { get; set; }

        public virtual DateTime? OtherTime { get; set; }

        /// <summary>
        /// OrderNo and SubOrderNo are nullable, so an entry need not carry an order number.
        /// </summary>
        public virtual decimal? OrderNo { get; set; }

        public virtual decimal? SubOrderNo { get; set; }
    }
}
