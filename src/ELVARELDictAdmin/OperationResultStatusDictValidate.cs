/*
 * Returns false only for a null operation-result-status list; any non-null list passes, including
 * an empty one.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class OperationResultStatusDictValidate
    {
        public bool NullValueOfValidate(IHDOperationResultStatusList clsListOperationResultStatus)
        {
            if (clsListOperationResultStatus == null)
                return false;
            return true;
        }
    }
}
