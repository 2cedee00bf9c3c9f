/*
 * Checks that a business event master log record carries its three identifying values before use,
 * and collects every failed check into one numbered message returned through errtext.
 */
using System.Text;
using System.Windows.Forms;

namespace DataDeal.IHDDBUserAgent
{
    public class BusinessEventMasterLogValidater : IBusinessEventMasterLogValidater
    {
        public bool ValidateOfComplete(ModelMapping.BusinessEventMasterLog source, ref string errtext)
        {
            // Only failed checks take a number, so with ComputerId and UserId both empty the text
            // holds item 1 and then item 2.
            int count=0;
            bool iFlag = true;
                StringBuilder strMsg = new StringBuilder();
            if(source == null)
            {
                errtext="日志信息无效";
                return false;
            }
            if (string.IsNullOrEmpty(source.ClientId))
            {
                strMsg.Append((++count).ToString() + ".客户端ID无效;");
                iFlag = false;
            }
            if (string.IsNullOrEmpty(source.ComputerId))
            {
                strMsg.Append((++count).ToString() + "计算机ID无效;");
                iFlag = false;
            }
            if (string.IsNullOrEmpty(source.UserId))
            {
                strMsg.Append((++count).ToString() + ".用户ID无效.");
                iFlag = false;
            }
            // On success errtext is set to an empty string and is never left as the caller passed
            // it.
            errtext = iFlag ?  "" : strMsg.ToString();
            return iFlag;
        }

    }
}
