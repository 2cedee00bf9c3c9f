/*
 * Checks that a medical record value list was supplied, returning true for a non-null argument and
 * false for null.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class MrValueDictValidate {
        /// <summary>
        /// 判断入参是否为空
        /// </summary>
        /// <param name="clsListMRValue">病历值列表</param>
        public bool NullValueOfValidate(IHDMRValueList clsListMRValue)
        {
            if (clsListMRValue == null)
                return false;
            return true;
        }
    
    }
}
