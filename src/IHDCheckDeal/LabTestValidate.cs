/*
 * Checks a lab test master record before use. CompleteOfValidate rejects a null record with a
 * fixed message and otherwise returns true with an empty errtext.
 */
using System;
using System.Text;

namespace DataDeal.IHDCheckDeal
{
    public class LabTestValidate : BaseValidate
    {
        /// <summary>
        /// 必要的变量输入完备
        /// </summary>
        /// <param name="toxiPropertyDict">对象序列</param>
        /// <param name="errtext">错误输出语句，若为空，则输出为缺什么</param>
        public bool CompleteOfValidate(ModelMapping.LabTestMaster toxiPropertyDict, ref string errtext)
        {
            bool isNecessary = true;

            StringBuilder strOut = new StringBuilder();

            // A null record is the only case this method rejects; errtext receives the message
            // before false is returned.
            if (toxiPropertyDict == null)
            {
                errtext = "检验信息无效";
                return false;
            }

            // isNecessary is still true here, so a non-null record always ends with errtext set to
            // an empty string.
            errtext = isNecessary ? "" : strOut.ToString();

            return isNecessary;
        }

        /// <summary>
        /// 参数的设置是否是相互独立唯一性
        /// </summary>
        /// <param name="toxiPropertyDict">对象序列</param>
        public bool UniqueOfValidate(ModelMapping.LabTestMaster toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
