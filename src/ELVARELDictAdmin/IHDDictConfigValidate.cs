/*
 * Checks a system dictionary config argument: NullValueOfValidate gives false for a null
 * IHDCodeConfig and true for any other instance, without looking at its fields.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 系统字典验证规则
    /// </summary>
    public class IHDDictConfigValidate
    {
        #region 1 数据完整性验证

        #region 1.1 单个值的验证
        /// <summary>
        /// 检查输入参数的完整性
        /// </summary>
        /// <param name="clsDictConfig">系统字典对象。</param>
        /// <returns></returns>
        public bool NullValueOfValidate(IHDCodeConfig clsDictConfig)
        {
            if (clsDictConfig == null)
            {
                return false;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
