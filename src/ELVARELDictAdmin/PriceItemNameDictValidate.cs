/*
 * Null checks for an item class string and a current price list. An empty string counts as
 * missing, while whitespace-only text passes.
 */
using NHibernate;
using EMRS.DataModel;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：处方药计价类别字典
    /// </summary>
    public class PriceItemNameDictValidate
    {
        public bool NullValueOfValidate(string strItemClass)
        {
            if (string.IsNullOrEmpty(strItemClass))
                return false;

            return true;
        }

        public bool NullValueOfValidate(IHDRISCurrentPriceList clsListRISCurrentPrice)
        {
            if (clsListRISCurrentPrice == null)
                return false;

            return true;
        }
    }
}
