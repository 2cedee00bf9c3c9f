/*
 * Runs a caller-built native SQL query for study case information through the session from BaseDAO
 * and returns the raw rows untyped.
 */
using System.Collections;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 研究病例信息列表数据访问类
    /// </summary>
    public class IHDStudyCaseInfoListDAO : BaseDAO
    {
        public IHDStudyCaseInfoListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 执行研究病例信息查询
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>每行为一个object[]</returns>
        public IList Load(string strSql)
        {
            // No parameters are bound, so the SQL text must be complete as passed.
            return session.CreateSQLQuery(strSql).List();
        }
    }
}
