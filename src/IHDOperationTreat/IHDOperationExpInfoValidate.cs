/*
 * Checks operation extension info inputs by collecting error fragments in a string builder. A
 * non-null model yields an empty string, and null yields the parameter name followed by a
 * semicolon.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术扩展信息验证
    /// </summary>
    public class IHDOperationExpInfoValidate
    {
        /// <summary>
        /// 手术安排通知信息查询验证
        /// </summary>
        /// <param name="clsOperationExpInfo">手术扩展信息Model</param>
        /// <returns>验证信息</returns>
        public string GetOperationScheduleInfoValidate(IHDOperationExpInfo clsOperationExpInfo)
        {
            StringBuilder stb = new StringBuilder();
            // Each failed check appends a name and a semicolon, so several failures would join as
            // "a;b;". Here only null is tested.
            if (clsOperationExpInfo == null) stb.Append("clsOperationExpInfo;");
            return stb.ToString();
        }

        /// <summary>
        /// 手术信息查询验证
        /// </summary>
        /// <param name="clsOperationExpInfo">手术扩展信息Model</param>
        /// <returns>验证信息</returns>
        public string GetOperationExpInfoValidate(IHDOperationExpInfo clsOperationExpInfo)
        {
            StringBuilder stb = new StringBuilder();
            // Same rule as the schedule check: only a null model produces text.
            if (clsOperationExpInfo == null) stb.Append("clsOperationExpInfo;");
            return stb.ToString();
        }
    }
}
