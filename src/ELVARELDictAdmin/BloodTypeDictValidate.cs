/*
 * Returns false only for a null blood-type list; any non-null list, even an empty one, passes.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class BloodTypeDictValidate
    {
        public bool NullValueOfValidate(IHDBloodTypeList clsListBloodType)
        {
            if (clsListBloodType == null)
                return false;
            return true;
        }
    }
}
