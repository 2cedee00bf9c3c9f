using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 操作字典验证类
    /// </summary>
    public class OperationDictValidate
    {
        #region 操作字典验证方法
        /// <summary>
        /// 判断操作名称是否为空
        /// </summary>
        /// <param name="OperationName">操作名称</param>
        /// <returns>true 操作名称不为空 false 操作名称为空</returns>
        public bool NullValueOfValidate(string OperationName)
        {
            // Whitespace-only names count as present; only null and empty are rejected.
            if (string.IsNullOrEmpty(OperationName))
                return false;
            return true;
        }
        #endregion
    }
}
