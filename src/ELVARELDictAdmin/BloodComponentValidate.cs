/*
 * Returns false only when the blood-component list is null; an empty list still counts as valid.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：血成分字典验证类
    /// </summary>
    public class BloodComponentValidate
    {
        public bool NullValueOfValidate(IHDBloodComponentList clsListBloodComponent)
        {
            if (clsListBloodComponent == null)
                return false;
            return true;
        }
    }
}
