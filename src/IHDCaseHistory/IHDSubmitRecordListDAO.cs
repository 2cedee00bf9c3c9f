/*
 * Executes caller-supplied native SQL for medical record submission queries on the BaseDAO
 * session. It returns either a list of rows or one scalar value, such as a total count.
 */
using System.Collections;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病案提交查询数据库访问类
    /// </summary>
    public class IHDSubmitRecordListDAO : BaseDAO
    {
        public IHDSubmitRecordListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 查询病案提交记录
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>每行为一个object[]</returns>
        public IList Load(string strSql)
        {
            return session.CreateSQLQuery(strSql).List();
        }

        /// <summary>
        /// 查询单个值(如记录总数)
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>查询结果</returns>
        public object UniqueDataByHql(string strSql)
        {
            // UniqueResult returns the single value of a one-row result and null when no row comes
            // back; more than one row makes it throw.
            return session.CreateSQLQuery(strSql).UniqueResult();
        }
    }
}
