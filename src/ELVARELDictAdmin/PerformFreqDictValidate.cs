/*
 * Returns false for a null perform-frequency list and true otherwise; an empty list passes.
 */
using EMRS.DataModel;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// Desc：执行频率字典表验证类
    /// </summary>
   public class PerformFreqDictValidate
    {
        /// <summary>
        /// 执行频率集合验证方法
        /// </summary>
        /// <param name="clsListPerformFreq">执行频率集合</param>
        /// <returns>验证结果</returns>
        public bool NullValueOfValidate(IHDPerformFreqList clsListPerformFreq)
        {
            if (null == clsListPerformFreq)
                return false;
            return true;
        }
    }
}
