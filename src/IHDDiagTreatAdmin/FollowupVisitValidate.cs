/*
 * Declares FollowupVisitValidate, which adds only a parameterless constructor to BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class FollowupVisitValidate : BaseValidate
    {
        public FollowupVisitValidate() { }
    }
}
