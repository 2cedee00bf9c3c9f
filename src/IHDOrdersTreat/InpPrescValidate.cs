/*
 * Checks inpatient prescription input before use. One overload rejects only a null string. The
 * other checks an InpPresc and its key fields in turn, stopping at the first problem and reporting
 * it through errtext.
 */
using System.Text;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    public class InpPrescValidate
    {
        /// <summary>
        /// 检查参数有效性
        /// </summary>
        /// <param name="toxiPropertyDict">毒麻性质字典对象</param>
        /// <returns></returns>
        public bool CompleteOfValidate(string toxiPropertyDict)
        {
            bool bRet = true;
            if (null == toxiPropertyDict)
            {
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// 检查参数有效性
        /// </summary>
        /// <param name="toxiPropertyDict">毒麻性质字典对象</param>
        /// <returns></returns>
        public bool CompleteOfValidate(InpPresc toxiPropertyDict,ref string errtext)
        {
            int nTmp = 0;
            bool bRet =true;
            StringBuilder stringMessage = new StringBuilder();
            if (null == toxiPropertyDict)
            {
                errtext = "医嘱信息无效";
                return false;
            }
            // Checked in this order: PatientId null or empty, then VisitId equal to 0, then ItemNo
            // equal to 0; negative ids are not rejected.
            if (string.IsNullOrEmpty(toxiPropertyDict.Id.PatientId))
            {
                errtext = "PatientId无效";
                return false;
            }
            if (toxiPropertyDict.Id.VisitId == 0)
            {
                errtext = "VisitId无效";
                return false;
            }
            if (toxiPropertyDict.Id.ItemNo == 0)
            {
                errtext = "ItemNo无效";
                return false;
            }
            // Reached only when every check has passed, so errtext is set to an empty string.
            errtext = bRet ? "" : stringMessage.ToString();
            return bRet;
        }
    }
}
