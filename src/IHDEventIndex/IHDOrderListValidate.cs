/*
 * Declares a validator type that adds nothing to BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDEventIndex
{
    public class IHDOrderListValidate : BaseValidate
    {
        public IHDOrderListValidate()
        { }
    }
}
