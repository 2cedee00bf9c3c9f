/*
 * Adds nothing to BaseValidate; every validation member comes from the base class.
 */
using EMRS.DataModel;

namespace DataDeal.IHDIntegView
{
    public class IntegViewValidate : BaseValidate
    {
    }
}
