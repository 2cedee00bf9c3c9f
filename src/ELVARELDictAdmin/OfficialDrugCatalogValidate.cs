/*
 * Rejects a drug code that is null or empty; a code made only of spaces still passes.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：医保药品目录验证类
    /// </summary>
    public class OfficialDrugCatalogValidate
    {
        public bool NullValueOfValidate(string strDrugCode)
        {
            if (string.IsNullOrEmpty(strDrugCode))
                return false;
            return true;
        }
    }
}
