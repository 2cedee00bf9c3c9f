/*
 * Declares a subclass of BaseValidate with an empty body, in the same namespace as the other
 * case-history validator.
 */
using ModelMapping;

namespace DataDeal.IHDCaseHistory
{
    public class IHDBasicMRInfoListValidater : BaseValidate
    {
    }
}
