/*
 * Checks that an isolation indicator list was supplied: the method returns true for a non-null
 * argument and false when the argument is null.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class IsolationIndicatorDictValidate
    {
        /// <summary>
        /// 判断入参是否为空
        /// </summary>
        /// <param name="clsListIsolationIndicator">隔离标识列表</param>
        public bool NullValueOfValidate(IHDIsolationIndicatorList clsListIsolationIndicator)
        {
            if (clsListIsolationIndicator == null)
                return false;
            return true;
        }
    }
}
