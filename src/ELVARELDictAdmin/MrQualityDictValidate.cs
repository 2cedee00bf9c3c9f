/*
 * Checks a medical record quality list argument, returning false only when it is null; an empty
 * list passes.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class MrQualityDictValidate
    {
        #region 病案质量验证方法

        /// <summary>
        /// 病案质量信息列表是否为空
        /// </summary>
        /// <param name="clsListMRQuatity">病案质量信息列表实体类</param>
        /// <returns>true 病案质量信息列表不为空 false 病案质量信息列表为空</returns>
        public bool NullValueOfValidate(IHDMRQualityList clsListMRQuatity)
        {
            if (clsListMRQuatity == null)
                return false;

            return true;
        }

        #endregion
    }
}
