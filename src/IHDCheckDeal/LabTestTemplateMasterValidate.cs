/*
 * Checks a lab test template before it is used. In the completeness check only a null template
 * fails, and the message is returned through errtext.
 */
using System;
using System.Text;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验模板有效性验证的类。
    /// </summary>
    public class LabTestTemplateMasterValidate : BaseValidate
    {
        /// <summary>
        /// 检查逻辑是否输入完整
        /// </summary> 
        /// <param name="toxiPropertyDict">检验模板<see cref="ModelMapping.LabTestTemplateMaster"/></param>
        /// <returns>逻辑有效：true；逻辑无效：false</returns>
        public bool CompleteOfValidate(ModelMapping.LabTestTemplateMaster toxiPropertyDict, ref string errtext)
        {
            bool ret = true;
            StringBuilder sb = new StringBuilder();
            // Only null is tested, so any non-null template passes. On success errtext is reset to
            // an empty string, so no earlier message survives.
            if (toxiPropertyDict==null)
            {
                errtext = "检验模板信息无效";
                return false;
            }
            errtext = ret ? "" : sb.ToString();
            return ret;
        }
        /// <summary>
        /// 检查逻辑是否输入完整
        /// </summary> 
        /// <returns>逻辑有效：true；逻辑无效：false，抛错误信息</returns>
        public bool UniqueOfValidate(ModelMapping.LabTestTemplateMaster toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
