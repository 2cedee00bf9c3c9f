/*
 * Completeness checks for patients waiting for a bed. A waiting-patient record must exist and
 * carry a patient ID. A delete condition must exist and carry at least one of a waiting number or
 * a patient ID. The first failing check sets errtext and returns false.
 */
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 待床病人验证
    /// </summary>
    public class WaitBedPatsValidate : BaseValidate
    {
        /// <summary>
        /// 待床病人信息的完备性验证
        /// </summary>
        /// <param name="clsIHDWaitBedPats">待床病人</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDWaitBedPats clsIHDWaitBedPats, ref string errtext)
        {
            if (NullValueOfValidate(clsIHDWaitBedPats))
            {
                errtext = "待床病人信息无效";
                return false;
            }
            if (NullValueOfValidate(clsIHDWaitBedPats.strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除待床病人条件的完备性验证
        /// </summary>
        /// <param name="clsWaitBedPatsDelQry">删除条件</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDWaitBedPatsDeleteQry clsWaitBedPatsDelQry, ref string errtext)
        {
            if (NullValueOfValidate(clsWaitBedPatsDelQry))
            {
                errtext = "删除条件无效";
                return false;
            }
            // Either key alone is enough to pick rows for deletion, and the condition is rejected
            // only when both are missing. For example, nWaitNo given with no patient ID passes.
            if (NullValueOfValidate(clsWaitBedPatsDelQry.nWaitNo) && NullValueOfValidate(clsWaitBedPatsDelQry.strPatientId))
            {
                errtext = "待床号和病人ID号不能都为空";
                return false;
            }
            return true;
        }
    }
}
