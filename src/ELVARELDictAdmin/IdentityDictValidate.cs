/*
 * Checks only that an identity list reference is non-null, returning false for null.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class IdentityDictValidate
    {
        public bool NullValueOfValidate(IHDIdentityList clsListIdentity)
        {
            if (clsListIdentity == null) return false;
            return true;
        }
    }
}
