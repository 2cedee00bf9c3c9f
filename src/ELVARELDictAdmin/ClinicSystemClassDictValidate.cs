/*
 * Guards the clinic system class dictionary list: NullValueOfValidate returns false only for a
 * null reference, so callers reject the argument on false.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
	/// 临床体格检查校验类
	/// </summary>
    public class ClinicSystemClassDictValidate
    {
        /// <summary>
        /// 临床体格检查系统类大类型字典列表是否为空
        /// </summary>
        /// <param name="clsListClinicSystemClass">临床体格检查系统类大类型字典列表</param>
        /// <returns>为空返回<c>false</c></returns>
        public bool NullValueOfValidate(IHDClinicSystemClassList clsListClinicSystemClass)
        {
            // Only the reference is tested; an empty list passes.
            if(null == clsListClinicSystemClass)
            {
                return false;
            }
            return true;
        }
    }
}
