/*
 * Validation helpers for lab report items; the completion check only rejects a null argument.
 */
using System;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    public class LabReportItemDictValidate : BaseValidate
    {


        /// <summary>
        /// 更新验证
        /// </summary>
        public bool CompleteOfValidate(LabReportItemDictValidate toxiPropertyDict, ref string errtext)
        {
            bool result = true;
            System.Text.StringBuilder log = new System.Text.StringBuilder();
            // On a null argument errtext gets the error message; otherwise the builder is never
            // written to, so errtext is set to an empty string and the result is true.
            if (toxiPropertyDict == null)
            {
                errtext = "病人感兴趣检验项目信息无效";
                return false;
            
            }
            errtext = result ? "" : log.ToString();
            return result;
        }

        /// <summary>
        /// 添加验证
        /// </summary>
        public bool UniqueOfValidate(LabReportItemDictValidate toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
