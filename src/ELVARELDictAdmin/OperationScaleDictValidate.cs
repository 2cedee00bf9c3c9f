/*
 * Returns false only for a null operation-scale list, so an empty list is valid.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：手术规模字典验证类
    /// </summary>
    public class OperationScaleDictValidate
    {
        public bool NullValueOfValidate(IHDOperationScaleList clsListOperationScale)
        {
            if (clsListOperationScale == null)
                return false;
            return true;
        }
    }
}
