/*
 * Checks a business event detail log before use. A null log is rejected at once. Each failed field
 * check appends a numbered message and marks the result false, and only ClientId is checked so
 * far.
 */
using System.Linq;
using System.Text;
using ModelMapping;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 业务事件日志明细验证器
    /// </summary>
    public class BusinessEventDetailLogValidater : IBusinessEventDetailLogValidater
    {
        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="source"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool ValidateOfComplete(BusinessEventDetailLog source, ref string errtext)
        {
            int sn = 0;
            bool result = true;
            StringBuilder sb = new StringBuilder();
            
            //判断日志信息是否为空
            if (source == null)
            {
                errtext = "日志信息无效";
                return false;                             
            }

            //客户端ID
            if (string.IsNullOrEmpty(source.ClientId))
            {
                // sn numbers the messages, so the first failure starts with "1." followed by its
                // text.
                sb.Append((++sn).ToString() + ".客户端ID无效;");
                result = false;
            }

            // On success errtext is cleared. On failure it holds all the messages joined together.
            errtext = result ? "" : sb.ToString();
            return result;
        }
    }
}
