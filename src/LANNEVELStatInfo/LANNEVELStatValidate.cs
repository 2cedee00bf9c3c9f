/*
 * Validates stat-info queries: CompleteOfValidate rejects only a null LANNEVELPatExamQry, putting
 * the message in errtext and returning false, and otherwise sets errtext to "" and returns true.
 */
using System;
using EMRS.DataModel;
using System.Text;

namespace DataDeal.LANNEVELStatInfo
{
    public class LANNEVELStatValidate : BaseValidate
    {
        public bool CompleteOfValidate(LANNEVELPatExamQry patExam, ref string errtext)
        {
            bool bReturn = true;
            StringBuilder sb = new StringBuilder();

            if (patExam == null)
            {
                sb.Append("病人信息无效！");
                errtext = sb.ToString();
                return false;
            }

            errtext = bReturn ? "" : sb.ToString();
            return bReturn;

        }
        public bool UniqueOfValidate(LANNEVELPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");

        }
    }
   
}
