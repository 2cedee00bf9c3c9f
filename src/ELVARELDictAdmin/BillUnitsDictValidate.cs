/*
 * Returns false only for a null bill-units list and true for any other list, empty or not.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class BillUnitsDictValidate
    {
        public bool NullValueOfValidate(IHBillUnitsList clsListBillUnits)
        {
            if (clsListBillUnits == null)
                return false;
            return true;
        }
    }
}
