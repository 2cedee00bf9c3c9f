/*
 * Rejects only a null discharge-disposition list; an empty one is accepted.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：出院去向字典验证类
    /// </summary>
    public class DischargeDispositionDictValidate
    {
        public bool NullValueOfValidate(IHDDischargeTypeList clsListDischargeType)
        {
            if (clsListDischargeType == null)
                return false;
            return true;
        }
    }
}
