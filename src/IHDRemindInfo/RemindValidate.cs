/*
 * Declares a validator that adds nothing beyond BaseValidate's own members.
 */
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDRemindInfo
{
    public class RemindValidate : BaseValidate
    {
        public RemindValidate()
            : base()
        { }
    }
}
