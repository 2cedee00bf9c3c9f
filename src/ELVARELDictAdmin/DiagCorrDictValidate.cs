/*
 * A disease-outcome list is valid when it is not null; an empty list passes.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 功能：疾病转归字典验证类
    /// </summary>
    public class DiagCorrDictValidate
    {
        public bool NullValueOfValidate(IHDDiagCorrList clsListDiagCorr)
        {
            if (clsListDiagCorr == null)
                return false;
            return true;
        }
    }
}
