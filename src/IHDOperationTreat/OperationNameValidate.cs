/*
 * Builds error strings for operation lookups that list each missing argument's name followed by
 * ";", with an empty string meaning every argument was given; for example GetOperationInfoValidate
 * with an empty patient id and a null info object returns "strPatientId;clsOperationInfo;".
 */
using System.Text;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDOperationTreat
{
    public class OperationNameValidate
    {
        /// <summary>
        /// 病人手术和手术等级查询非空检验
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <returns></returns>
        public string GetOperationAndScaleValidate(string strPatientId)
        {
            StringBuilder strError = new StringBuilder();
            // The explicit null-or-empty test behaves the same as string.IsNullOrEmpty.
            if (null == strPatientId || string.Empty == strPatientId)
            {
                strError.Append("strPatientId;");
            }
            return strError.ToString();
        }
        /// <summary>
        /// 手术相关非空检验
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="clsOperationInfo"></param>
        /// <returns></returns>
        public string GetOperationInfoValidate(string strPatientId,IHDOperationNamePerformed clsOperationInfo)
        {
            StringBuilder strError = new StringBuilder();
            if (string.IsNullOrEmpty(strPatientId))
            {
                strError.Append("strPatientId;");
            }
            // Only null is checked for the operation object; its fields are not examined.
            if(null == clsOperationInfo)
            {
                strError.Append("clsOperationInfo;");
            }

            return strError.ToString();

        }
    }
}
