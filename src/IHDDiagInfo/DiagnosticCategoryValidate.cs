/*
 * Checks the query object used for diagnostic category input: CompleteOfValidate fails only when
 * patExam is null, and reports the reason through the ref errtext string.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    /// <summary>
    /// 活检组织类别类的输入验证类
    /// </summary>
    public class DiagnosticCategoryValidate : BaseValidate
    {    
        /// <summary>
        /// 验证输入参数的完整性
        /// </summary>
        /// <param name="patExam">输入病人列表对象</param>
        /// <param name="errtext">错误提示</param>
        /// <returns>返回是否通过验证</returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool flag = true;
            StringBuilder sb = new StringBuilder();
            if (patExam == null)
            {
                sb.Append("病人信息无效！");
                errtext = sb.ToString();
                return false;
            }

            // flag is never set to false above, so any non-null patExam passes here, and errtext
            // is overwritten with an empty string even if the caller passed in earlier text.
            errtext = flag ? "" : sb.ToString();
            return flag;
        }

        /// <summary>
        /// 验证输入参数的唯一性
        /// </summary>
        /// <param name="toxiPropertyDict">Model类对象</param>
        /// <param name="errtext">错误提示</param>
        /// <returns>返回是否通过验证</returns>
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw (new Exception(""));
        }

    }
}
