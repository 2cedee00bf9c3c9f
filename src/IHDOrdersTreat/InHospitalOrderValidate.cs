/*
 * Validates an in-hospital order query object; the only rule is that it is not null, so any
 * non-null instance passes.
 */
using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    public class InHospitalOrderValidate
    {
        public bool CompleteOfValidate(IHDInHospitalOrderQry toxiPropertyDict)
        {
            bool bValidateResult = true;
            if (null == toxiPropertyDict)
            {
                return false;
            }

            return bValidateResult;
        }
    }
}
