/*
 * Checks patient-exam arguments: CompleteOfValidate only rejects a null query object and reports
 * success otherwise, while UniqueOfValidate throws for every call.
 */
using System;
using System.Text;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    /// <summary>
    /// 检查申请单验证
    /// </summary>
    public class ExamMasterItemReportValidate : BaseValidate
    {
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool bres = true;
            StringBuilder strb = new StringBuilder();

            // On null the method returns false straight away, so errtext keeps whatever value the
            // caller passed in.
            if (patExam == null)
            {
                strb.Append("病人信息无效！");
                return false;
            }
            // On success the caller's errtext is reset to an empty string.
            errtext = bres ? "" : strb.ToString();
            return bres;
        }
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }


    }
}
