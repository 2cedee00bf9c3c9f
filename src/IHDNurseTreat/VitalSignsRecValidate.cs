/*
 * Declares VitalSignsRecValidate with no members beyond those of BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDNurseTreat
{
    public class VitalSignsRecValidate : BaseValidate
    {
    }
}
