/*
 * Validator for FollowupVisitPlan data; every check comes from BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
  /// <summary>
  /// FollowupVisitPlan相关数据校验
  /// </summary>
  public class IHDFollowupVisitPlanValidate : BaseValidate
  {

    public IHDFollowupVisitPlanValidate()
    {
    }
  }
}
