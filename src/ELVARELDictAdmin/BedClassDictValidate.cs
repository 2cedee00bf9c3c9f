/*
 * Returns false for a null bed class list and true for any other list.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：床位类别字典验证类
    /// </summary>
    public class BedClassDictValidate
    {
        public bool NullValueOfValidate(IHDBedClassList clsListBedClass)
        {
            if (clsListBedClass == null)
                return false;

            return true;
        }
    }
}
