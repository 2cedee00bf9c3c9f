/*
 * Describes one task of a follow-up plan, sharing strPlanNo with IHDFollowupVisitPlan. It holds
 * when the task is due, what to do, whether to send a message, and separate alert and visit
 * statuses.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 随访计划项目（随访任务）
    /// </summary>
    public class IHDFollowupVisitPlanItem
    {
        public string strPlanNo { get; set; }

        public int? nPlanItemNo { get; set; }

        public DateTime? dtPlanDateTime { get; set; }

        public string strPlanContent { get; set; }

        /// <summary>
        /// Nullable, so a reader sees true, false or unset.
        /// </summary>
        public bool? bNeedMessageAlert { get; set; }

        public string strMessageContent { get; set; }

        public IHDEnumMessageAlertStatus? eMessageAlertStatus { get; set; }

        public IHDEnumFollowupVisitStatus? eFollowupVisitStatus { get; set; }

        public string strDoctor { get; set; }

        /// <summary>
        /// The patient and visit repeat the plan header's values; nothing here keeps them equal.
        /// </summary>
        public string strPatientId { get; set; }

        public int? nVisitNo { get; set; }

        public DateTime? dtVisitDateTime { get; set; }
    }
}
