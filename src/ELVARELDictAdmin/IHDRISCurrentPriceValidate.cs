/*
 * Reports whether a RIS current price list argument is usable, returning true when it is non-null
 * and false when it is null.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class IHDRISCurrentPriceValidate
    {
        public bool NullValueOfValidate(IHDRISCurrentPriceList clsListRISCurrentPrice)
        {
            if (clsListRISCurrentPrice == null)
                return false;
            else
                return true;
        }
    }
}
