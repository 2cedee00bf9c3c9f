/*
 * Validates an InsurCodeDict before it is used. CompleteOfValidate rejects only a null entity and
 * sets an error message in that case. For any non-null entity it returns true and clears errtext,
 * because nothing is ever appended to the builder.
 */
using System;
using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    public class InsurCodeDictValidate : BaseValidate
    {
        /// <summary>
        /// 完整验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(InsurCodeDict toxiPropertyDict, ref string errtext)
        {
            bool result = true;
            System.Text.StringBuilder stb = new System.Text.StringBuilder();

            //判断表信息是否为空
            if (toxiPropertyDict == null)
            {
                errtext = "表信息无效";
                return false;
            }


            errtext = result ? "" : stb.ToString();
            return result;
        }

        /// <summary>
        /// 唯一性验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool UniqueOfValidate(InsurCodeDict toxiPropertyDict, ref string errtext)
        {
            // UniqueOfValidate never returns a result; every call throws.
            throw new Exception("");
        }
    }
}
