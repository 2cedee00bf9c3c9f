/*
 * Checks an order request for completeness by requiring a non-empty patient ID. CompleteOfValidate
 * reports a failure through a false result and its ref message, and relies on NullValueOfValidate
 * from BaseValidate for the emptiness test.
 */
using System;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 该类实现对医嘱的完备性验证。
    /// </summary>
    public class OrdersValidate :BaseValidate
    {
        #region 公共方法

        /// <summary>
        /// 完备性验证。
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="errtext">错误说明，如果全部用户信息齐备，则为<c>String.Empty</c></param>
        /// <returns>如果全部用户信息齐备，则返回<c>true</c>，否则返回<c>false</c></returns>
        public bool CompleteOfValidate(string strPatientID, ref string errtext)
        {
            StringBuilder sbError = new StringBuilder();

            //验证strPatientID是否为空
            if (NullValueOfValidate(strPatientID))
            {
                // On failure errtext is overwritten; on success it is left as the caller passed
                // it.
                errtext = "病人信息无效";
                return false;
            }
            return true;

        }

        #endregion
    }
}
