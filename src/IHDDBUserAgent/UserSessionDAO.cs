/*
 * Manages user session rows through an NHibernate session using dictionary criteria. GetHqlStr
 * builds a where clause from a sessionno key and a sysdate key. FillQueryParams binds the same
 * named parameters after the query is created, so a key added to one must be added to the other.
 * Load selects the distinct sessions matching the clause and Del(criteria) bulk-deletes them. The
 * entity methods save, update or delete one object and flush immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;
using NHibernate.Criterion;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 用户SESSION数据访问对象
    /// </summary>
    public class UserSessionDAO : BaseDAO, IUserSessionDAO, IDAO<UserSession>
    {
        /// <summary>
        /// distinct keeps each session only once in the result list.
        /// </summary>
        private const string _select = "select distinct m from UserSession m";

        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public UserSessionDAO(NHibernate.ISession session) : base(session) { }

        #region IUserSessionDAO 成员
        /// <summary>
        /// 查询数量
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns>数量</returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 加载实体集
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns>用户SESSION列表</returns>
        public IList<UserSession> Load(Dictionary<string, object> hqlCriteria)
        {
            string hql = GetHqlStr(hqlCriteria);
            // Without either key the query has no where clause and returns every session.
            NHibernate.IQuery sqlQuery = base.session.CreateQuery(_select
                + (hql.Length > 0 ? " where " + hql : ""));
            this.FillQueryParams(ref sqlQuery, hqlCriteria);
            return sqlQuery.List<UserSession>();
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体</returns>
        public ModelMapping.UserSession Save(ModelMapping.UserSession entity)
        {
            base.session.Save(entity);
            base.session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体</returns>
        public ModelMapping.UserSession Update(ModelMapping.UserSession entity)
        {
            base.session.Update(entity);
            base.session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        public void Del(Dictionary<string, object> hqlCriteria)
        {
            string hql = GetHqlStr(hqlCriteria);
            // This uses the same clause as Load. With both keys it deletes that session number
            // together with every stale session, and with no keys it deletes all rows.
            NHibernate.IQuery sqlQuery = base.session.CreateQuery("delete from UserSession m "
                + (hql.Length > 0 ? " where " + hql : ""));
            this.FillQueryParams(ref sqlQuery, hqlCriteria);
            sqlQuery.ExecuteUpdate();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体</param>
        public void Del(ModelMapping.UserSession entity)
        {
            base.session.Delete(entity);
            base.session.Flush();
        }
        #endregion

        #region UserSessionDAO 成员
        /// <summary>
        /// 获得更新hql字符串
        /// </summary>
        private string GetUpdateHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sb = new StringBuilder();
            return sb.ToString();
        }

        /// <summary>
        /// 获得hql字符串
        /// </summary>
        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sb = new StringBuilder();
            if (queryInfo.ContainsKey("sessionno"))
            {
                // This is an exact match on session number, bound as a decimal parameter.
                sb.Append(" m.SessionNo=:sessionno ");
            }
            if (queryInfo.ContainsKey("sysdate"))
            {
                // Subtracting the dates gives days, and multiplying by 1440 converts to minutes,
                // so this matches sessions at least 5 minutes old after rounding. For example, a
                // session created 4 minutes 40 seconds before :sysdate gives 4.67, which rounds to
                // 5 and matches. When a session number condition is already present, this one is
                // joined with or, not and.
                sb.Append((sb.Length > 0) ? " or round(to_number(:sysdate - CreateDate) * 1440) >= 5" : "round(to_number(:sysdate - CreateDate) * 1440) >= 5");
            }

            return sb.ToString();
        }

        /// <summary>
        /// 填充全部查询条件
        /// </summary>
        private void FillQueryParams(ref NHibernate.IQuery query, Dictionary<string, object> queryInfo)
        {
            if (queryInfo.ContainsKey("#set#sessionno"))
            {
                query.SetDecimal("set_sessionno", Convert.ToDecimal(queryInfo["#set#sessionno"]));
            }
            if (queryInfo.ContainsKey("sessionno"))
            {
                query.SetDecimal("sessionno", Convert.ToDecimal(queryInfo["sessionno"]));
            }
            if (queryInfo.ContainsKey("sysdate"))
            {
                // The value goes through Convert.ToDateTime, so either a DateTime or a parseable
                // string can be supplied.
                query.SetDateTime("sysdate", Convert.ToDateTime(queryInfo["sysdate"]));
            }
        }
        #endregion
    }
}
