/*
 * Validator for staff dictionary data, built on BaseValidate. CompleteOfValidate returns false for
 * a null patient exam query and leaves errtext unchanged in that case. Otherwise it returns true
 * and sets errtext to an empty string. UniqueOfValidate throws on every call.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel;
namespace DataDeal.IHDDoctorAdmin
{
    /// <summary>
    /// 人员字典
    /// </summary>
    public class StaffDictValidate : BaseValidate
    {
        #region 构造
        public StaffDictValidate()
        {
            ;
        }
        #endregion

        #region 验证方法

        public bool CompleteOfValidate(EMRS.DataModel.IHDPatExamQry patExam, ref string errtext)
        {
            bool bret = true;
            StringBuilder sbText = new StringBuilder();
            if (patExam == null)
            {
                sbText.Append("病人信息无效！");
                return false;
            }

            errtext = bret == true ? "" : sbText.ToString();

            return bret;
        }

        public bool UniqueOfValidate(EMRS.DataModel.IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }

        #endregion
    }
}
