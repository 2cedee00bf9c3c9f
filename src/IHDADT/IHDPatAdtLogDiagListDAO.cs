/*
 * Runs a raw SQL string through the session and returns NHibernate's untyped result list
 * unchanged, so reading each row's columns is left to the caller.
 */
using System.Collections;

using NHibernate;


namespace DataDeal.IHDADT
{
    public class IHDPatAdtLogDiagListDAO : BaseDAO
    {
        public IHDPatAdtLogDiagListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 按SQL查询病人状态动作及诊断
        /// </summary>
        public IList Load(string strSql)
        {
            IList lst = session.CreateSQLQuery(strSql).List();
            return lst;
        }
    }
}
