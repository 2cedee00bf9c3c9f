/*
 * Builds an HQL query listing operation applications together with the names of two departments,
 * one looked up by OperatingDept and one by OperatingRoom, and hands it to the DAO, which fills
 * the caller's list. Input is first checked by the validator. Any failure, including that check,
 * is logged and rethrown wrapped in CIHDDBException.
 */
using System;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    public class IHDFZOperationApplyListRules : CIHDDBBase
    {
        private IIHDFZOperationApplyListDAO idao;
        private IHDFZOperationApplyListValidate vaildate;

        public IHDFZOperationApplyListRules(NHibernate.ISession session)
        {
            vaildate = new IHDFZOperationApplyListValidate();
            idao = new IHDFZOperationApplyListDAO(session);
        }


        /// <summary>
        /// 查询病人名单用于手术分诊
        /// </summary>
        /// <param name="bolIsNormal">是否正常</param>
        /// <returns></returns>
        public int GetOperationApply(bool bolIsNormal, ref IHDFZOperationApplyList clsListFZOperationApply)
        {
            int nReturn = 0;
            try
            {
                // An empty string means the list passed every check; otherwise the string names
                // the fields that failed.
                string strValidateRes = vaildate.GetOperationApplyValidate(clsListFZOperationApply);
                if (!string.IsNullOrEmpty(strValidateRes))
                {
                    throw new CIHDDBInvalidParamExp( strValidateRes);
                }

                //取得病人名单
                string strHQL = "select {0},{1},{2}  from {3},{4},{5} " +
                            "where {6}={7} and {8}={9} ";
                // DeptDict is joined twice, under aliases T2 and T3, so each of the two department
                // codes resolves to its own name.
                strHQL = IHDFormatSQL.FormatSQL(strHQL,
                                    "T1", "T2.DeptName", "T3.DeptName", "OperationApply T1", "DeptDict T2", "DeptDict T3",
                                    "T2.DeptCode", "T1.OperatingDept", "T3.DeptCode", "T1.OperatingRoom");

                if (bolIsNormal)
                {
                    // Keeps only applications scheduled at or after midnight at the start of
                    // tomorrow: sysdate plus one day, truncated to the day.
                    strHQL = strHQL + IHDFormatSQL.FormatSQL(" and {0}>= trunc(sysdate +1)", "T1.ScheduledDateTime");
                }
                //排序
                strHQL = strHQL + IHDFormatSQL.FormatSQL(" order by {0}", "T1.OperatingDept");

                nReturn = idao.GetOperationApply(strHQL, ref clsListFZOperationApply);
            }
            catch (Exception pException)
            {
                AddLog(pException);
                // The parameter exception thrown above is also caught here, so it too reaches the
                // caller wrapped in CIHDDBException.
                throw new CIHDDBException(pException);
            }

            return nReturn;
        }
    }
}
