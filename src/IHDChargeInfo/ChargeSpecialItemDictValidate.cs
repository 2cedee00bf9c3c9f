/*
 * Checks a ChargeSpecialItemDict for completeness, and a null entity is the only input that makes
 * that check fail.
 */
using System;
using System.Text;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    public class ChargeSpecialItemDictValidate:BaseValidate
    {
        /// <summary>
        /// 注入校验数据
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        public Boolean CompleteOfValidate(ChargeSpecialItemDict toxiPropertyDict, ref string errtext)
        {
            Boolean isRight = true;
            StringBuilder temp = new StringBuilder();
            if (toxiPropertyDict == null)
            {
                errtext = "表信息无效";
                return false;
            }

            // isRight is never set to false, so any non-null entity passes and errtext is reset to
            // an empty string.
            errtext = isRight ? "" : temp.ToString();
            return isRight;
        }
        public Boolean UniqueOfValidate(ChargeSpecialItemDict toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
