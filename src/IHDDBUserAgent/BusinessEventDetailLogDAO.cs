/*
 * Provides loading, counting, saving, updating and deleting for BusinessEventDetailLog through
 * NHibernate. The filtered operations take a dictionary of criteria: GetHqlStr turns recognised
 * keys into a where clause and FillQueryParams binds the matching parameters, so both must agree
 * on keys and parameter names. Only the "clientid" key is recognised; an empty dictionary, or one
 * without that key, makes the operation cover every row. Saves, updates and deletes of single
 * entities flush the session at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 业务事件详细日志的DAO类
    /// </summary>
    public class BusinessEventDetailLogDAO : BaseDAO, IBusinessEventDetailLogDAO,
        IDAO<BusinessEventDetailLog>
    {
        /// <summary>
        /// All three base queries alias the entity as m, and the clause built by GetHqlStr refers
        /// to that alias.
        /// </summary>
        private const string _delete = "delete from BusinessEventDetailLog m ";
        private const string _select = "from BusinessEventDetailLog m ";
        private const string _count = "select count(*) from BusinessEventDetailLog m ";
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="session">session</param>
        public BusinessEventDetailLogDAO(ISession session)
            : base(session)
        { }
        /// <summary>
        /// 执行count操作
        /// </summary>
        /// <param name="hqlCriteria">hql语句查询条件</param>
        /// <returns>操作成功数</returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            string custom = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery(_count
                + (custom.Length > 0 ? " where " + custom : ""));
            FillQueryParams(ref query, hqlCriteria);
            // Convert.ToInt64 turns the boxed count returned by the query into a long.
            return Convert.ToInt64(query.UniqueResult());
        }
        /// <summary>
        /// 执行load操作
        /// </summary>
        /// <param name="hqlCriteria">hql语句查询条件</param>
        /// <returns>查询结果集</returns>
        public IList<BusinessEventDetailLog> Load(Dictionary<string, object> hqlCriteria)
        {
            string custom = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery(_select
                + (custom.Length > 0 ? " where " + custom : ""));
            FillQueryParams(ref query, hqlCriteria);
            // With an empty clause this returns every detail log.
            return query.List<BusinessEventDetailLog>();
        }
        /// <summary>
        /// 执行Save操作
        /// </summary>
        /// <param name="entity">entity</param>
        /// <returns>执行结这果</returns>
        public BusinessEventDetailLog Save(BusinessEventDetailLog entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 执行更新操作
        /// </summary>
        /// <param name="entity">待更行实体</param>
        /// <returns>执行结果</returns>
        public BusinessEventDetailLog Update(BusinessEventDetailLog entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 执行删除
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        public void Del(Dictionary<string, object> hqlCriteria)
        {
            string custom = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery(_delete
                + (custom.Length > 0 ? " where " + custom : ""));
            FillQueryParams(ref query, hqlCriteria);
            // A bulk HQL delete runs straight against the database without loading entities, so no
            // flush follows.
            query.ExecuteUpdate();            
        }
        /// <summary>
        /// 执行删除
        /// </summary>
        /// <param name="entity"></param>
        public void Del(BusinessEventDetailLog entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sb = new StringBuilder();           
            // For example, {"clientid": "C01"} produces " m.ClientId=:clientid ", and
            // FillQueryParams binds "C01" to that name.
            if (queryInfo.ContainsKey("clientid"))
            {
                sb.Append(" m.ClientId=:clientid ");
            }
            return sb.ToString();
        }

        private void FillQueryParams(ref IQuery query, Dictionary<string, object> queryInfo)
        {
            if (queryInfo.ContainsKey("clientid"))
            {
                // The value is bound as a string through ToString, so values of other types are
                // converted; a null value throws here.
                query.SetString("clientid", queryInfo["clientid"].ToString());
            }
        }
    }
}
