/*
 * A validator that adds no members of its own beyond what BaseValidate provides.
 */
namespace DataDeal.IHDADT
{
    public class IHDPreDischargePatListValidate : BaseValidate
    {
        public IHDPreDischargePatListValidate()
        {

        }
    }
}
