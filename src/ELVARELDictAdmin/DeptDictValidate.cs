/*
 * Gives null checks for department query and list arguments. Each overload returns false only for
 * null, so any non-null object passes, even an empty list.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class DeptDictValidate
    {
        #region 院内科室字典验证方法

        /// <summary>
        /// 判断查询条件是否为空
        /// </summary>
        /// <param name="clsDeptInfoQry"></param>
        public bool NullValueOfValidate(IHDDeptInfoQry clsDeptInfoQry)
        {
            if (clsDeptInfoQry == null)
                return false;

            return true;
        }

        public bool NullValueOfValidate(IHDDeptInfoList clsListDeptInfo)
        {
            if (clsListDeptInfo == null)
                return false;

            return true;
        }

        #endregion
    }
}
