/*
 * Checks a patient exam query object for staff-group class operations. CompleteOfValidate fails
 * only when the query object is null. Otherwise it sets errtext to an empty string and returns
 * true.
 */
using System;
using System.Text;
using EMRS.DataModel;
using ModelMapping;
namespace DataDeal.IHDDoctorAdmin
{
    public class StaffGroupClassDictValidate:BaseValidate
    {
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool result = true;


            StringBuilder errMessage = new StringBuilder();

            if (null == patExam)
            {
                errMessage.Append("病人信息无效！");
                // This early return leaves errtext unchanged, so callers should test the return
                // value rather than rely on errtext on failure.
                return false;
            }

            errtext = result ? "" : errMessage.ToString();
            return result;
        }
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
