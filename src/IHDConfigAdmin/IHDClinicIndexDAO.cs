/*
 * Loads clinical index reference rows by running the caller's text as a native SQL query, not HQL.
 * Each row is read by position as label, department and time description. The results go into a
 * new list that replaces the caller's reference, and the method returns how many rows were mapped.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// 临床指标参考项目数据库表访问层
    /// </summary>
    public class IHDClinicIndexDAO : BaseDAO
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="session">ISession</param>
        public IHDClinicIndexDAO(ISession session) : base(session) { }

        /// <summary>
        /// 查询临床指标参考项目数据
        /// </summary>
        /// <param name="strHql">查询的HQL语句</param>
        /// <param name="clsListClinicIndexInfo">临床指标参考项目数据</param>
        /// <returns>取得数据的数目</returns>
        public int Load(string strHql, ref IHDClinicIndexList clsListClinicIndexInfo)
        {
            int nNum = 0;

            IList rs = session.CreateSQLQuery(strHql).List();
            // A fresh list is assigned, so the list object the caller passed in is left unchanged,
            // and a null argument is accepted.
            clsListClinicIndexInfo = new IHDClinicIndexList();

            if (rs == null)
            {
                return nNum;
            }

            string strClinicLabel;
            string strClinicDept;
            string strTimeDesc;

            IHDClinicIndex objClinicIndexInfo;

            foreach (System.Collections.IList obj in rs)
            {
                // The "as string" conversions yield null instead of throwing when a column holds a
                // non-string value, so the first three selected columns should be character data.
                strClinicLabel = obj[0] as string;
                strClinicDept = obj[1] as string;
                strTimeDesc = obj[2] as string;

                objClinicIndexInfo = new IHDClinicIndex();

                objClinicIndexInfo.strClinicDept = strClinicDept;
                objClinicIndexInfo.strClinicLabel = strClinicLabel;
                objClinicIndexInfo.strTimeDesc = strTimeDesc;

                clsListClinicIndexInfo.Add(objClinicIndexInfo);
            }

            nNum = clsListClinicIndexInfo.Count;

            return nNum;
        }
    }
}
