/*
 * Validates an InpChargeItemTemp charge staging record and reports the outcome as a bool plus an
 * error text passed by reference.
 */
using System;
using System.Text;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    public class InpChargeItemTempValidate : BaseValidate
    {
        /// <summary>
        /// 根据传入的收费中间表信息对象，判断该对象是否有效。
        /// </summary>
        /// <param name="toxiPropertyDict">收费中间表信息实体对象</param>
        /// <param name="errtext">错误提示信息</param>
        /// <returns>对象是否有效</returns>
        public bool CompleteOfValidate(InpChargeItemTemp toxiPropertyDict, ref string errtext)
        {
            bool result = true;

            StringBuilder sbBadInfo = new StringBuilder();

            // A null record sets errtext to the fixed invalid-record message and returns false at
            // once.
            if (toxiPropertyDict == null)
            {
                errtext = "收费中间表信息无效";
                return false;
            }

            // For any non-null record, result is still true at this point. So errtext is reset to
            // an empty string, which also clears any text the caller passed in.
            errtext = result ? "" : sbBadInfo.ToString();

            return result;
        }

        /// <summary>
        /// 根据惟一性约束检查收费中间表信息
        /// </summary>
        /// <param name="toxiPropertyDict">收费中间表信息</param>
        /// <param name="errtext">错误提示信息</param>
        /// <returns>对象是否有效</returns>
        public bool UniqueOfValidate(InpChargeItemTemp toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }

    }
}
