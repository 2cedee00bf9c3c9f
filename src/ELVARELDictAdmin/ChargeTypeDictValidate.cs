/*
 * Null checks for a charge type name string and a charge type list; each returns false when its
 * input is missing.
 */
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：费用类别字典验证类
    /// </summary>
    public class ChargeTypeDictValidate
    {
        /// <summary>
        /// Only null or empty fails, so a name made only of spaces still passes.
        /// </summary>
        public bool NullValueOfValidate(string strChargeTypeName)
        {
            if (string.IsNullOrEmpty(strChargeTypeName))
                return false;
            return true;
        }

        public bool NullValueOfValidate(IHDChargeTypeList clsListChargeType)
        {
            if (clsListChargeType == null)
                return false;
            return true;
        }
    }
}
