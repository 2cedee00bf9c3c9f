/*
 * Reads, writes and deletes business event log rows through an NHibernate session. The
 * criteria-based methods take a dictionary whose keys switch on query fragments: GetHqlStr turns a
 * clientid key into a where condition, and GetUpdateHqlStr turns a #set#businessresult key into a
 * set clause. FillQueryParams then binds the matching named parameters after the query is created.
 * The entity methods save, update or delete one object and flush the session at once, so the
 * change is sent to the database before they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 业务事件主记录日志数据访问对象
    /// </summary>
    public class BusinessEventMasterLogDAO : BaseDAO, IBusinessEventMasterLogDAO, IDAO<BusinessEventMasterLog>
    {
        /// <summary>
        /// This is the base delete statement; a where clause is appended only when the criteria
        /// yield one.
        /// </summary>
        private const string _delete = "delete from BusinessEventMasterLog m";
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public BusinessEventMasterLogDAO(NHibernate.ISession session) : base(session) { }

        #region IBusinessEventMasterLogDAO 成员
        /// <summary>
        /// 查询数量
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns>数量</returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            return 0;
        }

        /// <summary>
        /// 加载实体集
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns>业务事件日志列表</returns>
        public IList<BusinessEventMasterLog> Load(Dictionary<string, object> hqlCriteria)
        {
            // With no clientid key the where clause is left out, and every log row is returned.
            string hql = GetHqlStr(hqlCriteria);
            NHibernate.IQuery sqlQuery = base.session.CreateQuery("select m from  BusinessEventMasterLog m "
                + (hql.Length > 0 ? " where " + hql : ""));
            this.FillQueryParams(ref sqlQuery, hqlCriteria);
            return sqlQuery.List<BusinessEventMasterLog>();
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体</returns>
        public ModelMapping.BusinessEventMasterLog Save(ModelMapping.BusinessEventMasterLog entity)
        {
            // Flush sends the insert now instead of waiting until the session is next flushed.
            base.session.Save(entity);
            base.session.Flush();
            return entity;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="hqlCriteria">更新查询条件</param>
        /// <returns>影响函数</returns>
        public int UpdateWithHql(Dictionary<string, object> hqlCriteria)
        {
            // The set clause comes only from the #set#businessresult key, so that key is required;
            // without it the statement ends in a bare set.
            string updateStr = GetUpdateHqlStr(hqlCriteria);
            string hql = GetHqlStr(hqlCriteria);
            NHibernate.IQuery sqlQuery = base.session.CreateQuery(
                "update BusinessEventMasterLog m set " +
                updateStr.ToString() +
                (hql.Length > 0 ? " where " + hql : "")
                );
            this.FillQueryParams(ref sqlQuery, hqlCriteria);
            // ExecuteUpdate runs one bulk statement and returns the number of rows changed. It
            // does not update entities already loaded in the session.
            return sqlQuery.ExecuteUpdate();
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体</returns>
        public ModelMapping.BusinessEventMasterLog Update(ModelMapping.BusinessEventMasterLog entity)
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
            // Without a clientid key no where clause is added, so an empty dictionary deletes
            // every log row.
            NHibernate.IQuery sqlQuery = base.session.CreateQuery(_delete
                + (hql.Length > 0 ? " where " + hql : ""));
            this.FillQueryParams(ref sqlQuery, hqlCriteria);
            sqlQuery.ExecuteUpdate();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">实体</param>
        public void Del(ModelMapping.BusinessEventMasterLog entity)
        {
            base.session.Delete(entity);
            base.session.Flush();
        }
        #endregion

        #region BusinessEventMasterLogDAO 成员
        /// <summary>
        /// 获得更新hql字符串
        /// </summary>
        private string GetUpdateHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sb = new StringBuilder();
            if (queryInfo.ContainsKey("#set#businessresult"))
                sb.Append(" m.BusinessResult=:set_businessresult ");
            return sb.ToString();
         }

        /// <summary>
        /// 获得hql字符串
        /// </summary>
        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sb = new StringBuilder();
            // This is the only condition, so no and/or joiner is needed between fragments.
            if (queryInfo.ContainsKey("clientid"))//客户端号
                sb.Append(" m.ClientId=:clientid ");
            return sb.ToString();
        }

        /// <summary>
        /// 填充全部查询条件
        /// </summary>
        private void FillQueryParams(ref NHibernate.IQuery query, Dictionary<string, object> queryInfo)
        {
            if (queryInfo.ContainsKey("clientid"))
            {
                // The client ID is bound as a string through ToString.
                query.SetString("clientid", queryInfo["clientid"].ToString());
            }
            if (queryInfo.ContainsKey("#set#businessresult"))
            {
                // The value goes through Convert.ToDecimal, so 1 and "1" both bind as 1m, while a
                // non-numeric string throws FormatException.
                query.SetDecimal("set_businessresult", Convert.ToDecimal(queryInfo["#set#businessresult"]));
            }
        }
        #endregion
    }
}
