/*
 * Validates exam query arguments on top of BaseValidate. CompleteOfValidate rejects only a null
 * query.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    public class EcgExamDataValidate : BaseValidate
    {
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool blnIsCompleteOfValidate = true;
            StringBuilder sbError = new StringBuilder();
            // A null query returns false at once; errtext is assigned only on the path below.
            if (patExam == null)
            {
                sbError.Append("病人信息无效！");
                return false;
            }
            // The flag is still true here, so errtext is set to an empty string and true is
            // returned.
            errtext = blnIsCompleteOfValidate ? "" : sbError.ToString();
            return blnIsCompleteOfValidate;
        }

        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
