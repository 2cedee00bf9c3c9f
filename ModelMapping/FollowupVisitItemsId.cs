/*
 * Key of a follow-up plan item: a plan number string plus a nullable item number.
 */
namespace ModelMapping
{
    /// <summary>
    /// FOLLOWUP_VISIT_ITEMS 的主键
    /// </summary>
    public class FollowupVisitItemsId : CompositeKey
    {
        public string PlanNo { get; set; }

        public decimal? PlanItemNo { get; set; }
    }
}
