/*
 * Checks an IHDPatExamQry before add or update, and rejects only a null value.
 */
using System;
using System.Text;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDRank
{
    /// <summary>
    /// 送检申请字典业务DO操作Validater
    /// </summary>
    public class DeliverRankMasterValidate : BaseValidate
    {
        /// <summary>
        /// 添加。更新时的完整性验证
        /// </summary>
        /// <param name="patExam"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(IHDPatExamQry patExam, ref string errtext)
        {
            bool ret = true;
            StringBuilder msg = new StringBuilder();

            if (patExam == null)
            {
                // A null query fails with its message built in msg. No field of a non-null one is
                // examined.
                msg.Append("病人信息无效！");
                errtext = msg.ToString();
                return false;
            }

            // ret is always true at this point, so success clears errtext to empty.
            errtext = ret ? "" : msg.ToString();

            return ret;
        }

        /// <summary>
        /// 删除，更新？添加时的唯一性验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool UniqueOfValidate(IHDPatExam toxiPropertyDict, ref string errtext)
        {
            // Takes an IHDPatExam rather than the query type, and throws for any input.
            throw new Exception("");
        }
    }
}
