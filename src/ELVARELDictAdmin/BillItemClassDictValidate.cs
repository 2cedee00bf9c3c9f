/*
 * A null check on a bill-item-class list: only a null reference fails, and an empty list passes.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：收费项目分类字典验证类
    /// </summary>
    public class BillItemClassDictValidate
    {
        public bool NullValueOfValidate(IHDBillItemClassDictInfoList clsListBillItemClassDictInfo)
        {
            if (clsListBillItemClassDictInfo == null)
                return false;
            return true;
        }
    }
}
