/*
 * Declares a follow-up visit item validator that adds nothing to what BaseValidate provides.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class FollowupVisitItemsValidate : BaseValidate
    {
    }
}
