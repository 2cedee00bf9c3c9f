/*
 * Query filters for follow-up plans by patient, plan number or department; any may be null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 随访计划查询条件
    /// </summary>
    public class IHDFollowupVisitPlanQry
    {
        public string strPatientId { get; set; }

        public string strPlanNo { get; set; }

        public string strDeptCode { get; set; }
    }
}
