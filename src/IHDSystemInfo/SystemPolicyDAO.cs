/*
 * Runs caller-supplied queries on the inherited NHibernate session. One method returns the first
 * row of an HQL query as an untyped object, and the other converts the single scalar of a native
 * SQL query to DateTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDSystemInfo
{
    public class SystemPolicyDAO : BaseDAO
    {
        public SystemPolicyDAO(ISession session)
            : base(session)
        {
        }

        public object GetMaxSearchRecords(string strHql)
        {
            IList il = session.CreateQuery(strHql).List();
            // Any extra rows are ignored, and an empty result gives null, so callers must handle a
            // missing value.
            if (il != null && il.Count > 0)
            {
                return il[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DateTime GetDBSysDate(string strSQL)
        {
            // NHibernate's UniqueResult throws when the SQL yields more than one row.
            object obj = session.CreateSQLQuery(strSQL).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<DateTime>(obj);
        }

    }//The End
}
