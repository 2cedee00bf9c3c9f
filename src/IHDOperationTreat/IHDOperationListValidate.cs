/*
 * Checks the query and list arguments of three operation-list lookups for null before they are
 * used. Each method builds one string from the names of its null arguments, each followed by a
 * semicolon, and returns it. An empty result means every argument was supplied, so callers can
 * test the result for emptiness instead of catching exceptions.
 */
using System.Linq;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 验证类
    /// </summary>
    public class IHDOperationListValidate
    {
        /// <summary>
        /// 门诊预约手术单(计算总和)类数据验证层
        /// </summary>
        /// <param name="clsPatOperQry"></param>
        /// <returns></returns>
        public string SearchPatScheduleOperOrderCountValidate(IHDPatOperationQry clsPatOperQry)
        {
            StringBuilder builder = new StringBuilder();

            // Only the query object is checked here; a null argument yields "clsPatOperQry;" and a
            // non-null one yields an empty string.
            if (clsPatOperQry == null) builder.Append("clsPatOperQry;");

            return builder.ToString();
        }


        /// <summary>
        /// 门诊手术单(诊查手术列表,根据状态类型)类数据验证层
        /// </summary>
        /// <param name="clsPatOperQry"></param>
        /// <param name="clsListOperation"></param>
        /// <returns></returns>
        public string GetPatOperOrderListValidate(IHDPatOperationQry clsPatOperQry, IHDOperationList clsListOperation)
        {
            StringBuilder builder = new StringBuilder();
            // Both checks run independently, so with both arguments null the result is
            // "clsPatOperQry;clsListOperation;", and with only the list null it is
            // "clsListOperation;".
            if (clsPatOperQry == null) builder.Append("clsPatOperQry;");
            if (clsListOperation == null) builder.Append("clsListOperation;");

            return builder.ToString();
        }


        /// <summary>
        /// 门诊预约手术单(诊查手术列表,根据状态类型)类数据验证层
        /// </summary>
        /// <param name="clsPatOperQry"></param>
        /// <param name="clsListOperation"></param>
        /// <returns></returns>
        public string GetPatScheduleOperOrderListValidate(IHDPatOperationQry clsPatOperQry, IHDOperationList clsListOperation)
        {
            StringBuilder builder = new StringBuilder();
            if (clsPatOperQry == null) builder.Append("clsPatOperQry;");
            if (clsListOperation == null) builder.Append("clsListOperation;");

            return builder.ToString();
        }
    }
}
