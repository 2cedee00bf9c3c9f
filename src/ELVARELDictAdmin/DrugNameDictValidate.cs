/*
 * Returns false for a null or empty drug code and true for anything else.
 */
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：药品名称字典验证类
    /// </summary>
    public class DrugNameDictValidate
    {
        public bool NullValueOfValidate(string strDrugCode)
        {
            if (string.IsNullOrEmpty(strDrugCode))
                return false;

            return true;
        }
    }
}
