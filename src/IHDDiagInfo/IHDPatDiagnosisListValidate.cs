/*
 * Checks patient exam query input for diagnosis lists on top of BaseValidate.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    public class IHDPatDiagnosisListValidate : BaseValidate
    {
        #region 检查数据的完整性
        /// <summary>
        /// 检查数据的完整性
        /// </summary>
        /// <param name="patExam"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool blnRet = true;
            StringBuilder sbError = new StringBuilder();

            // A null query is the only failure; on success errtext is set to an empty string,
            // otherwise to the error message.
            if (patExam == null)
            {
                sbError.Append("病人信息无效！");
                blnRet = false;
            }
            errtext = blnRet ? "" : sbError.ToString();
            return blnRet;
        }
        #endregion

        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
