/*
 * Looks up department-ward mappings with caller-supplied HQL. One Load overload returns the ward
 * code of the first matching DeptVsWard row. The other appends the department codes of all
 * matching rows to the caller's list.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 科室病区对照相关操作DAO
    /// </summary>
    public class DeptVsWardDAO : BaseDAO
    {

        public DeptVsWardDAO(ISession session)
            : base(session)
        {
        }

        public int Load(string strHql, ref string strWardCode)
        {
            int nRet = 0;

            IQuery hqlQuery = session.CreateQuery(strHql);

            IList<DeptVsWard> ListDeptVsWard = hqlQuery.List<DeptVsWard>();

            // The loop stops after the first row, so the HQL's ordering decides which ward is
            // chosen; with no rows, strWardCode is left unchanged and 0 is returned.
            foreach (var item in ListDeptVsWard)
            {
                strWardCode = item.WardCode;
                nRet = 1;
                break;
            }

            return nRet;
        }

        public int Load(string strHql, ref IHDStrGroupCodeList strListDeptCode)
        {
            int nRet = 0;

            IQuery hqlQuery = session.CreateQuery(strHql);

            IList<DeptVsWard> ListDeptVsWard = hqlQuery.List<DeptVsWard>();

            foreach (var item in ListDeptVsWard)
            {
                string strWardCodeTmp = string.Empty;
                strWardCodeTmp = item.DeptCode;
                // Codes are appended, so the returned count includes entries already in the list;
                // a null list throws here.
                strListDeptCode.Add(strWardCodeTmp);
            }

            nRet = strListDeptCode.Count;

            return nRet;
        }
    }
}
