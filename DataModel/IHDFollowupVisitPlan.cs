/*
 * Holds a follow-up plan header for a patient visit and owns the list of its plan items.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 随访计划
    /// </summary>
    public class IHDFollowupVisitPlan
    {
        public string strPlanNo { get; set; }

        public string strPatientId { get; set; }

        public int? nVisitNo { get; set; }

        public DateTime? dtVisitDateTime { get; set; }

        public string strPlanSubject { get; set; }

        public string strDeptCode { get; set; }

        public string strDoctor { get; set; }

        public DateTime? dtEnterDateTime { get; set; }

        /// <summary>
        /// Starts as an empty list, so items can be added straight away; assigning null remains
        /// possible.
        /// </summary>
        public IHDFollowupVisitPlanItemList clsListFollowupVisitPlanItem { get; set; } = new IHDFollowupVisitPlanItemList();
    }
}
