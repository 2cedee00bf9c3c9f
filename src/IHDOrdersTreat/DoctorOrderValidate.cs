/*
 * Checks a doctor's order before it is used. The order must be non-null, its key's patient id
 * non-empty, and its visit, order and sub-order numbers non-zero. The first check that fails
 * returns false and puts its message in errtext.
 */
using System.Text;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 对象模型真实性验证类
    /// </summary>
    public class DoctorOrderValidate
    {

        /// <summary>
        /// 是否完整的验证 医嘱对象
        /// </summary>
        /// <remarks>
        /// 0.验证对象是否存在
        /// 1.验证主键的含义项目是否为空（不能为空）
        /// 2.验证非空的含义字段内容是否为空（不能为空）
        /// </remarks>
        /// <param name="toxiPropertyDict"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(DoctorOrders toxiPropertyDict, ref string errtext)
        {
            bool bValidate = true;
            StringBuilder validateString = new StringBuilder();
            //-0.分析对象是否存在
            if (toxiPropertyDict is DoctorOrders == false)
            {
                // A null order fails the type test, so it is rejected here before Id is read.
                errtext = "医嘱信息无效";
                return false;
            }
            //-1.分析判断当前含义数据是否存在
            if (string.IsNullOrEmpty(toxiPropertyDict.Id.PatientId))
            {
                errtext = "PatientId无效";
                return false;
            }
            // Zero counts as missing for each numeric key part; any other value, negative ones
            // included, passes.
            if (toxiPropertyDict.Id.VisitId == 0)
            {
                errtext = "VisitId无效";
                return false;
            }
            if (toxiPropertyDict.Id.OrderNo == 0)
            {
                errtext = "OrderNo无效";
                return false;
            }
            if (toxiPropertyDict.Id.OrderSubNo == 0)
            {
                errtext = "OrderSubNo无效";
                return false;
            }
            // Reaching this point means every check passed, so errtext is set to an empty string
            // and true is returned.
            errtext = bValidate ? "" : validateString.ToString();
            return bValidate;
        }
    }
}
