/*
 * Checks that a pre-discharge patient record, or a bare patient ID, is complete enough to use, and
 * reports the first gap through errtext. The record overload first rejects a missing record and
 * then passes its patient ID to the ID overload, so both entry points share the same ID check and
 * the same message. errtext is left unchanged when validation passes.
 */
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 预出院病人的完备性验证
    /// </summary>
    public class PreDischgedPatsValidate : BaseValidate
    {
        /// <summary>
        /// 完备性验证
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(string strPatientID, ref string errtext)
        {
            if (NullValueOfValidate(strPatientID))
            {
                errtext = "病人ID号无效";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 完备性验证
        /// </summary>
        /// <param name="clsBasicPreDischargePat">预出院病人基本信息</param>
        /// <param name="errtext">错误说明</param>
        /// <returns>信息齐备返回true，否则返回false</returns>
        public bool CompleteOfValidate(IHDBasicPreDischargePat clsBasicPreDischargePat, ref string errtext)
        {
            if (NullValueOfValidate(clsBasicPreDischargePat))
            {
                errtext = "预出院病人信息无效";
                return false;
            }
            return CompleteOfValidate(clsBasicPreDischargePat.strPatientID, ref errtext);
        }
    }
}
