/*
 * Validates exam appointment queries. The completeness check rejects a null query and puts an
 * error message in the ref string. Any non-null query passes with an empty message.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    public class ExamAppointsValidate : BaseValidate 
    {

        #region 完整性验证
        /// <summary>
        /// 完整性数据验证 ExamAppoints
        /// </summary>
        /// <param name="patExam">预约检查</param>
        /// <param name="errtext">错误项String</param>
        /// <returns>true or false</returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool isComplete = true;
            System.Text.StringBuilder sbtext = new System.Text.StringBuilder();

            // A null query returns false at once, and errtext carries the message for the caller
            // to show.
            if (patExam == null)
            {
                sbtext.Append("病人信息无效！");
                errtext = sbtext.ToString();
                return false;
            }
            // Nothing above sets isComplete to false, so a non-null query always gives an empty
            // errtext and a true result.
            errtext = isComplete ? "" : sbtext.ToString();
            return isComplete;
        }

        #endregion

        #region 唯一性验证
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
        #endregion
    }
}
