/*
 * Holds one row of ILLPATIENT_NURSERECORD_PLAN as NHibernate maps it through Mappings. Each
 * property becomes a column by the naming rule there, so ObservationsPoints maps to
 * OBSERVATIONS_POINTS, and every member is virtual so NHibernate can proxy the class.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// ILLPATIENT_NURSERECORD_PLAN: 病人护理记录计划
    /// </summary>
    public class IllpatientNurserecordPlan
    {
        /// <summary>
        /// The key, set in Mappings; its column becomes SERIAL_NO. As a non-nullable decimal it is
        /// 0 until set, never null.
        /// </summary>
        public virtual decimal SerialNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual DateTime? RecordTime { get; set; }

        public virtual string AbstractCondition { get; set; }

        public virtual string CareDiagnose { get; set; }

        public virtual string CareMeasures { get; set; }

        public virtual string ChargeNurse { get; set; }

        public virtual string DiagnoseOpsname { get; set; }

        public virtual string HearNurse { get; set; }

        public virtual string Makers { get; set; }

        public virtual string ObservationsPoints { get; set; }

        public virtual string DbUser { get; set; }

        public virtual string Status { get; set; }

        public virtual DateTime? OtherTime { get; set; }

        public virtual string OtherUser { get; set; }

        public virtual DateTime? SignTime { get; set; }

        public virtual decimal? PrintIndicator { get; set; }
    }
}
