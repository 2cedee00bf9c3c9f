/*
 * Validates the exam query argument. CompleteOfValidate rejects only a null argument, returning
 * false with a message. UniqueOfValidate always throws.
 */
using System;
using System.Linq;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDRank
{
    public class DeliverRankItemsValidate:BaseValidate
    {
        /// <summary>
        /// 检验病人信息是否有效
        /// </summary>
        /// <param name="patExam">病人信息</param>
        /// <param name="errtext">错误信息</param>
        /// <returns>是否有效</returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool flag = true;

            StringBuilder errstrbu = new StringBuilder();

            if (patExam == null)
            {
                errstrbu.Append("病人信息无效！");
                errtext = errstrbu.ToString();
                return false;
            }

            // Nothing after the null check changes flag, so any non-null argument yields true and
            // empty error text.
            errtext = flag ? "" : errstrbu.ToString();

            return flag;
        }

        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
