/*
 * Validates the operation application list passed to a query: the result is
 * "clsListFZOperationApply;" when the list is null and an empty string otherwise, and callers
 * treat any non-empty result as failure.
 */
using System.Linq;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术申请单验证
    /// </summary>
    public class IHDFZOperationApplyListValidate
    {
        /// <summary>
        /// 查询手术申请验证
        /// </summary>
        /// <param name="clsListFZOperationApply">手术申请集合</param>
        /// <returns></returns>
        public string GetOperationApplyValidate(IHDFZOperationApplyList clsListFZOperationApply)
        {
            StringBuilder stb = new StringBuilder();
            if (clsListFZOperationApply == null) stb.Append("clsListFZOperationApply;");
            return stb.ToString();
        }
    }
}
