/*
 * Maps one planned follow-up step, keyed by plan number and item number, with plan date and
 * content, an optional message and its alert state, the visit state and the doctor.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// FOLLOWUP_VISIT_ITEMS: 随访计划项目；提醒标志与两个状态各为一位代码
    /// </summary>
    public class FollowupVisitItems
    {
        public virtual FollowupVisitItemsId Id { get; set; }

        public virtual DateTime? PlanDate { get; set; }

        public virtual string PlanContent { get; set; }

        public virtual string MessageAlert { get; set; }

        public virtual string MessageContent { get; set; }

        public virtual string MessageAlertState { get; set; }

        public virtual string FollowupVisitState { get; set; }

        public virtual string Doctor { get; set; }

        /// <summary>
        /// Patient and visit fields repeat those on FollowupVisit; nothing here keeps the two in
        /// sync.
        /// </summary>
        public virtual string PatientId { get; set; }

        public virtual decimal? VisitNo { get; set; }

        public virtual DateTime? VisitDate { get; set; }
    }
}
