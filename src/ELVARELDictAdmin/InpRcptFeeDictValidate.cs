/*
 * Returns false when the inpatient receipt fee list is null and true otherwise.
 */
using NHibernate;
using EMRS.DataModel;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：病人收费组套类别字典
    /// </summary>
    public class InpRcptFeeDictValidate
    {
        public bool NullValueOfValidate(IHDInpRcptFeeList clsListInpRcptFee)
        {
            if (clsListInpRcptFee == null)
                return false;

            return true;
        }
    }
}
