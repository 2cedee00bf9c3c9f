/*
 * Validates a media type list argument: NullValueOfValidate returns false for a null list and true
 * for any non-null one, empty lists included.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 介质种类验证规则
    /// </summary>
    public class MediaTypeDictValidate
    {

        #region 1 数据完整性验证

        #region 1.1 单个值的验证
        /// <summary>
        /// 检查是否合法
        /// </summary>
        /// <param name="clsListMediaType">输入的参数对象。</param>
        /// <returns></returns>
        public bool NullValueOfValidate(IHDMediaTypeList clsListMediaType)
        {
            if (clsListMediaType == null)
            {
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
