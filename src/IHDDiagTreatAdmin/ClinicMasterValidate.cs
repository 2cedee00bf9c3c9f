/*
 * Declares ClinicMasterValidate, which adds only a parameterless constructor to BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class ClinicMasterValidate : BaseValidate
    {
        public ClinicMasterValidate() {}

    }
}
