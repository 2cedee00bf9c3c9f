/*
 * Null checks for the insurance code mapping list and for a drug code string, each returning false
 * when the input is missing.
 */
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：医保编码现院编码对照验证类
    /// </summary>
    public class BzdmVsYbdmValidate
    {
        public bool NullValueOfValidate(IHDBZDMVSYBDMList clsListBZDMVSYBDM)
        {
            if (clsListBZDMVSYBDM == null)
                return false;
            return true;
        }

        /// <summary>
        /// An empty string fails just as null does, but whitespace-only text passes because only
        /// IsNullOrEmpty is checked.
        /// </summary>
        public bool NullValueOfValidate(string strDrugCode)
        {
            if (string.IsNullOrEmpty(strDrugCode))
            { return false; }
            return true; 
        }
    }
}
