/*
 * Validates records before use. The string overload only tests for null. The entity overload
 * checks the record and then its key fields in order, stops at the first failure and reports it
 * through errtext.
 */
using System.Text;

using EMRS.DataModel;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 换药记录有效性验证
    /// </summary>
    public class HuanyaoRecValidate
    {
        /// <summary>
        /// 换药记录完整性验证
        /// </summary>
        /// <param name="toxiPropertyDict">换药记录</param>
        /// <returns>true：正确 false：错误</returns>
        public bool CompleteOfValidate(string toxiPropertyDict)
        {
            //换药记录是否为空。
            bool isOK = true;
            // An empty string passes; only null fails.
            if (toxiPropertyDict == null)
            {
                return false;
            }
            return isOK;
        }

        /// <summary>
        /// 换药记录有效性验证(此处仅判断病人信息有效性)
        /// </summary>
        /// <param name="toxiPropertyDict">换药记录</param>
        /// <param name="errtext">错误提示信息</param>
        /// <returns>true：有效  false：无效</returns>
        public bool CompleteOfValidate(ModelMapping.HuanyaoRec toxiPropertyDict, ref string errtext)
        {
            int ierrCount = 0;
            bool isOK = true;
            StringBuilder errTip = new StringBuilder();
            // Must come before the Id checks, which would otherwise dereference a null record.
            if (toxiPropertyDict == null)
            {
                errtext = "医嘱信息无效";

                return false;
            }
            // IsNullOrEmpty rejects an empty patient ID as well as a null one.
            if (string.IsNullOrEmpty(toxiPropertyDict.Id.PatientId))
            {
                errtext = "PatientId无效";

                return false;
            }

            // A visit ID of 0 counts as missing.
            if (toxiPropertyDict.Id.VisitId == 0)
            {
                errtext = "VisitId无效";

                return false;
            }
            if (toxiPropertyDict.Id.HuanyaoDate == null)
            {
                errtext = "HuanyaoDate无效";

                return false;
            }
            // On success the caller's errtext is overwritten, so a message left by an earlier call
            // does not survive.
            errtext = isOK == true ? "" : errTip.ToString();
            return isOK;
        }
    }
}
