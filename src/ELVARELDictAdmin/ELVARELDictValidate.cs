/*
 * Null checks for the inputs of several dictionary queries. Each class has one NullValueOfValidate
 * method that returns true when the argument is usable and false when it is missing. Rules classes
 * call it before they build a query. The four list-typed validators only test for null, so an
 * empty list passes. The area-name validator, AreaDictValidate, also rejects an empty string. None
 * of these classes keeps state, so one instance can be reused.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    #region 病危（重）病情分级检验Validate
    /// <summary>
    ///  病危（重）病情分级检验Validate
    /// </summary>
    public class WoundGradeDictValidate
    {
        /// <summary>
        /// 判断输入值是否为空
        /// </summary>
        /// <param name="clsListWoundGrade">待检验输入值</param>
        /// <returns>如果输入值为空则返回false；如果输入字符串有值返回true</returns>
        public bool NullValueOfValidate(IHDWoundGradeList clsListWoundGrade)
        {
            // Only a null reference fails here. A list with no entries still returns true, because
            // callers pass the list in to be filled.
            if (clsListWoundGrade == null)
                return false;
            return true;
        }
    }
    #endregion

    #region 重点用物类别检验Validate
    /// <summary>
    ///  重点用物类别检验类
    /// </summary>
    public class ReckItemClassDictValidate
    {
        /// <summary>
        /// 判断输入值是否为空
        /// </summary>
        /// <param name="clsListReckItemClassDictInfo">待检验输入值</param>
        /// <returns>如果输入值为空则返回false；如果输入字符串有值返回true</returns>
        public bool NullValueOfValidate(IHDReckItemClassDictInfoList clsListReckItemClassDictInfo)
        {
            // Only null fails. An empty list is accepted as the target to be filled.
            if (clsListReckItemClassDictInfo == null)
                return false;
            return true;
        }

    }
    #endregion

    #region 临床科室对照费用类型检验Validate
    /// <summary>
    ///  临床科室对照费用类型检验类
    /// </summary>
    public class ClinicVsChargeValidate
    {
        /// <summary>
        /// 判断输入值是否为空
        /// </summary>
        /// <param name="clsListRISClinicVSCharge">待检验输入值</param>
        /// <returns>如果输入值为空则返回false；如果输入字符串有值返回true</returns>
        public bool NullValueOfValidate(IHDRISClinicVSChargeList clsListRISClinicVSCharge)
        {
            // Only null fails. An empty list is accepted.
            if (clsListRISClinicVSCharge == null)
                return false;
            return true;
        }
    }
    #endregion

    #region 床位审批类型字典Validate
    /// <summary>
    ///  床位审批类型字典Validate
    /// </summary>
    public class BedApprovedTypeDictValidate
    {
        /// <summary>
        /// 判断输入值是否为空
        /// </summary>
        /// <param name="clsListBedApproveType">待检验输入值</param>
        /// <returns>如果输入值为空则返回false；如果输入字符串有值返回true</returns>
        public bool NullValueOfValidate(IHDBedApprovedTypeList clsListBedApproveType)
        {
            // Only null fails. An empty list is accepted.
            if (clsListBedApproveType == null)
                return false;
            return true;
        }
    }
    #endregion 床位审批类型字典Validate

    #region 地区检验类
    /// <summary>
    ///  地区检验类
    /// </summary>
    public class AreaDictValidate
    {
        /// <summary>
        /// 判断输入值是否为空
        /// </summary>
        /// <param name="strAreaName">待检验输入值</param>
        /// <returns>如果输入值为空则返回false；如果输入字符串有值返回true</returns>
        public bool NullValueOfValidate(string strAreaName)
        {
            // Both null and "" return false. A whitespace-only name such as " " is not empty to
            // string.IsNullOrEmpty, so it returns true.
            if (string.IsNullOrEmpty(strAreaName))
                return false;
            return true;
        }

    }
    #endregion
}
