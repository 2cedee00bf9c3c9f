/*
 * Maps one OPERATION_APPLY row, keyed by an OperationApplyId of patient, visit and schedule id.
 * Besides the requested operation, it copies patient details such as name, sex, age and bed, so
 * these values are held on the request itself. The surgeon and four assistants, the operating
 * department and room, and the request and scheduled times are all optional.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// OPERATION_APPLY: 手术申请单
    /// </summary>
    public class OperationApply
    {
        public virtual OperationApplyId Id { get; set; }

        public virtual decimal? Age { get; set; }

        public virtual string AnesthesiaMethod { get; set; }

        public virtual decimal? BedNo { get; set; }

        public virtual string DeptStayed { get; set; }

        public virtual string Diagnosis { get; set; }

        public virtual string DoctorInCharge { get; set; }

        public virtual string EnteredBy { get; set; }

        public virtual string FirstAssistant { get; set; }

        public virtual string FouthAssistant { get; set; }

        public virtual string InfectStation { get; set; }

        public virtual string Name { get; set; }

        public virtual string NotesOnOperation { get; set; }

        public virtual string OperatingDept { get; set; }

        public virtual string OperatingRoom { get; set; }

        public virtual string Operation { get; set; }

        public virtual decimal? OperationNo { get; set; }

        public virtual string OperationScale { get; set; }

        /// <summary>
        /// Both times are nullable, and nothing here requires ScheduledDateTime to come after
        /// ReqDateTime.
        /// </summary>
        public virtual DateTime? ReqDateTime { get; set; }

        public virtual DateTime? ScheduledDateTime { get; set; }

        public virtual string SecondAssistant { get; set; }

        public virtual string Sex { get; set; }

        public virtual string Surgeon { get; set; }

        public virtual string ThirdAssistant { get; set; }

        public virtual string Xh { get; set; }
    }
}
