/*
 * Validates patient exam queries on top of BaseValidate. CompleteOfValidate checks only that the
 * query object is present, returning true with an empty errtext when it is.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDDiagInfo
{
    public class DiagnosisValidate : BaseValidate
    {
        /// <summary>
        /// A null query returns false at once.
        /// </summary>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool bResult = true;
            StringBuilder strErr = new StringBuilder();
            //检查病人情况
            if (patExam == null)
            {
                strErr.Append("病人信息无效！");
                return false;
            }

            errtext = bResult ? "" : strErr.ToString();
            return bResult;
        }
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
