/*
 * Checks Orders input. The string overload only rejects null. The record overload rejects, in this
 * order, a null order, an empty patient ID and a zero visit number, order number or sub-number,
 * reporting only the first failure through errtext and clearing it on success.
 */
using System.Text;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 医嘱数据校验类
    /// </summary>
    public class OrdersValidate
    {
        /// <summary>
        /// 录入医嘱字典时对输入参数进行数据完整性检查
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(string toxiPropertyDict)
        {
            bool flag = false;
            if (toxiPropertyDict != null)
            {
                return true;
            }
            return flag;
        }

        /// <summary>
        /// 检查医嘱数据完整性
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(Orders toxiPropertyDict, ref string errtext)
        {

            int validatenum = 0;
            bool flag = true;

            StringBuilder errinfo = new StringBuilder();
            /*
            建立数据完整性校验
            */
            if (toxiPropertyDict == null)
            {
                errtext = "医嘱信息无效";
                return false;
            }
            else if (string.IsNullOrEmpty(toxiPropertyDict.Id.PatientId))
            {
                errtext = "PatientId无效";
                return false;
            }
            else if (toxiPropertyDict.Id.VisitId == 0)
            {
                errtext = "VisitId无效";
                return false;
            }
            else if (toxiPropertyDict.Id.OrderNo == 0)
            {
                errtext = "OrderNo无效";
                return false;
            }
            else if (toxiPropertyDict.Id.OrderSubNo == 0)
            {
                errtext = "OrderSubNo无效";
                return false;
            }

            // flag is never changed from true, so a passing order always gets an empty errtext.
            errtext = flag == true ? "" : errinfo.ToString();
            return flag;
        }
    }
}
