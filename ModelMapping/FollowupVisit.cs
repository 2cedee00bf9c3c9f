/*
 * Maps a follow-up plan header: plan number, patient and visit, subject, department, doctor and
 * entry date.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// FOLLOWUP_VISIT: 随访计划
    /// </summary>
    public class FollowupVisit
    {
        public virtual string PlanNo { get; set; }

        public virtual string PatientId { get; set; }

        /// <summary>
        /// VisitNo and VisitDate are both nullable; the class does not keep them in step.
        /// </summary>
        public virtual decimal? VisitNo { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual string PlanSubject { get; set; }

        public virtual string DeptCode { get; set; }

        public virtual string Doctor { get; set; }

        public virtual DateTime? EnterDate { get; set; }
    }
}
