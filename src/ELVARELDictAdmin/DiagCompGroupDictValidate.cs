/*
 * Null check for diagnosis comparison group lists: false for a null reference, true otherwise,
 * including for an empty list.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
	/// 诊断对照校验类
	/// </summary>
    public class DiagCompGroupDictValidate
    {
        /// <summary>
        /// 诊断对照组字典列表是否为空
        /// </summary>
        /// <param name="clsListDiagComp">诊断对照组字典列表</param>
        /// <returns>为空返回<c>false</c></returns>
        public bool NullValueOfValidate(IHDDiagCompList clsListDiagComp)
        {
            if(null == clsListDiagComp)
            {
                return false;
            }
            return true;
        }
    }
}
