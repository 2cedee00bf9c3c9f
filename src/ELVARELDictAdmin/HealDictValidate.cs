/*
 * Validates a heal-level list argument: NullValueOfValidate returns false only for a null list and
 * true otherwise, an empty list included.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 愈合等级验证规则
    /// </summary>
    public class HealDictValidate
    {
        #region 1 数据完整性验证
        #region 1.1 单个值的验证
        /// <summary>
        /// 检查是否合法
        /// </summary>
        /// <param name="clsListHeal">输入参数对象集合。</param>
        /// <returns></returns>
        public bool NullValueOfValidate(IHDHealList clsListHeal)
        {
            if (clsListHeal == null)
            {
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
