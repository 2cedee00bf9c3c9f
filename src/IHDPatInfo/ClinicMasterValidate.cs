/*
 * Declares a validator that adds nothing beyond BaseValidate's own members.
 */
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDPatInfo
{
    public class ClinicMasterValidate : BaseValidate
    {
        public ClinicMasterValidate()
            : base()
        { }


    }
}
