/*
 * Checks exam-query input: CompleteOfValidate rejects a null IHDPatExamQry, and otherwise succeeds
 * with an empty errtext.
 */
using System;
using System.Text;
using EMRS.DataModel ;
namespace DataDeal.IHDExamInfo
{
    public  class IHDExamTemplateListValidate:BaseValidate
    {
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool result = true;
            StringBuilder strbuilder = new StringBuilder();
            if (patExam == null)
            {
                strbuilder.Append("病人信息无效！");
                // On null the message is built but errtext keeps the caller's value, since the
                // return happens before errtext is assigned.
                return false;
            }
            errtext = result ? "" : strbuilder.ToString();
            return result;
        }

        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        { 
            throw new Exception("");
        }
    }
}
