/*
 * Checks lab test template records. CompleteOfValidate rejects a null template with a message and
 * otherwise returns true. UniqueOfValidate throws System.Exception with an empty message on every
 * call.
 */
using System;
using System.Text;
using NHibernate;

using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验模板信息的合法性验证方法
    /// </summary>
    public class IHDLabTestTemplateMasterValidate : BaseValidate 
    {
        /// <summary>
        /// 检验模板信息的完整性验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(IHDLabTestTemplateMaster toxiPropertyDict, ref string errtext)
        {
            bool bRet = true;
            StringBuilder strMsg = new StringBuilder();

            if (toxiPropertyDict == null)
            {
                errtext = "检验模板信息无效";
                return false;
            }

            // bRet keeps its initial true value, so any template that reaches this line leaves
            // errtext set to an empty string.
            errtext = bRet ? "" : strMsg.ToString();

            return bRet;
        }
        /// <summary>
        /// 检验模板信息的唯一性验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool UniqueOfValidate(IHDLabTestTemplateMaster toxiPropertyDict, ref string errtext)
        {
            throw new System.Exception("");
        }

    }
}
