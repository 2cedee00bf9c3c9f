/*
 * Accepts a print-notice item only when it is neither null nor empty; whitespace-only text still
 * passes.
 */
using System;
using EMRS.DataModel;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// Desc：打印须知验证类
    /// </summary>
    public class PrintNoticeValidate
    {
        /// <summary>
        /// 打印须知项验证方法
        /// </summary>
        /// <param name="strItem">打印须知项</param>
        /// <returns>验证结果</returns>
        public bool NullValueOfValidate(String strItem)
        {
            if (string.IsNullOrEmpty(strItem))
                return false;
            return true;
        }
    }
}
