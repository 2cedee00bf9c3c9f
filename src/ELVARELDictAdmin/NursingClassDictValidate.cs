/*
 * A nursing-class list fails validation only when it is null; an empty list passes.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：护理级别字典验证类
    /// </summary>
    public class NursingClassDictValidate
    {
        public bool NullValueOfValidate(IHDNursingClassList clsListNursingClass)
        {
            if (clsListNursingClass == null)
                return false;
            return true;
        }
    }
}
