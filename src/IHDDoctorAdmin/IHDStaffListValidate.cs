/*
 * IHDStaffListValidate extends BaseValidate and checks whether an IHDPatExamQry is present. For a
 * null query CompleteOfValidate returns false and leaves errtext as the caller passed it.
 * Otherwise it returns true and sets errtext to an empty string.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDDoctorAdmin
{
    public class IHDStaffListValidate : BaseValidate
    {
        #region for Validate
        public Boolean CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            Boolean bRetCode = true;
            StringBuilder sbErr = new StringBuilder();
            if (patExam == null)
            {
                sbErr.Append("病人信息无效！");
                return false;
            }

            errtext = (bRetCode) ? "" : sbErr.ToString();
            return bRetCode;
        }

        public Boolean UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
        #endregion

    }
}
