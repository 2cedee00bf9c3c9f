/*
 * Checks an exam query for completeness: CompleteOfValidate rejects only a null query, setting
 * errtext to a fixed message and returning false, and any query that is not null passes with
 * errtext set to an empty string.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    public class IHDPatExamValidate : BaseValidate
    {
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool isValidate = true;
            StringBuilder s = new StringBuilder();
            if (patExam == null)
            {
                s.Append("病人信息无效！");
                errtext = s.ToString();
                return false;
            }
            errtext = isValidate ? "" : s.ToString();
            return isValidate;

        }

        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }

    }
}
