/*
 * Checks billing-by-order inputs for presence. Each overload returns true when a value was
 * supplied and false when it is null; the string overload also returns false for empty text.
 */
using EMRS.DataModel;
using System.Data.Common;

namespace DataDeal.ELVARELDictAdmin
{
    public class IHDBillingByOrderValidate
    {

        public bool NullValueOfValidate(IHDEnumClinicItemClass? eClass)
        {
            if (eClass == null)
                return false;
            else
                return true;
        }

        public bool NullValueOfValidate(string strName)
        {
            // Whitespace-only text passes this check, because only null and zero-length strings
            // are rejected.
            if (string.IsNullOrEmpty(strName))
                return false;
            else
                return true;
           
        }

       

               

    }
}
