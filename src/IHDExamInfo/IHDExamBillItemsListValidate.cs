/*
 * Validates the parameters of exam bill item queries. CompleteOfValidate only checks that a
 * patient query object was supplied; when one is present it sets errtext to an empty string and
 * returns true.
 */
using System;
using System.Linq;
using System.Text;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    public class IHDExamBillItemsListValidate : BaseValidate
    {
        /// <summary>
        /// 验证参数完整性
        /// </summary>
        /// <param name="patExam"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool result = true;
            StringBuilder resultStr = new StringBuilder();
            // A null query is the only input rejected here, and it returns false at once, so every
            // non-null query passes.
            if (patExam == null)
            {
                resultStr.Append("病人信息无效！");
                return false;
            }
            errtext = result == true ? "" : resultStr.ToString();
            return result;
        }

        /// <summary>
        /// 验证参数唯一性
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
