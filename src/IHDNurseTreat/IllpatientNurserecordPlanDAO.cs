/*
 * Persists and queries nurse record plan entities through one NHibernate session. The entity-based
 * methods and the query-based delete flush straight away, so their changes reach the database
 * before they return. The string update runs as a bulk HQL statement, and the two read methods
 * only query. Callers supply the HQL and SQL text and must match it to the entity names and to the
 * row type they request.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using ModelMapping;
namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    ///  HIS_5.3.4
    ///  2014-04-23
    ///  病人护理记录计划，保存病人护理计划、重点护理计划、护理措施、护理目标等。DAO
    /// </summary>
    public class IllpatientNurserecordPlanDAO : BaseDAO, IIllpatientNurserecordPlanDAO<IllpatientNurserecordPlan>
    {
        public IllpatientNurserecordPlanDAO(ISession session)
            : base(session)
        {

        }

        #region IIllpatientNurserecordPlanDAO 成员
        /// <summary>
        /// 新增病人护理记录计划
        /// </summary>
        /// <param name="entity">病人护理记录计划</param>
        /// <returns>病人护理记录计划</returns>
        public IllpatientNurserecordPlan Save(IllpatientNurserecordPlan entity)
        {
            // Save assigns the identifier to the entity, so returning the same object hands the
            // caller its key.
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// Merge
        /// </summary>
        /// <param name="entity">病人护理记录计划</param>
        public void Merge(IllpatientNurserecordPlan entity)
        {
            // Merge copies the state onto the session's own instance. The returned instance is
            // dropped, so the object passed in stays detached.
            session.Merge(entity);
            session.Flush();
        }

        /// <summary>
        /// 按语句更新
        /// </summary>
        /// <param name="strHQL">更新语句</param>
        /// <returns></returns>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            // ExecuteUpdate runs a bulk HQL update or delete and returns the affected row count,
            // bypassing objects already loaded in the session.
            return query.ExecuteUpdate();
        }
        /// <summary>
        /// 更新病人护理记录计划
        /// </summary>
        /// <param name="entity">病人护理记录计划实体</param>
        public void Update(IllpatientNurserecordPlan entity)
        {
            session.Update(entity);
            session.Flush();
        }

        /// <summary>
        ///  根据条件删除(物理删除)
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Delete(string strHQL)
        {
            // Delete with a query string loads each matching object, deletes it and returns how
            // many were deleted.
            int nCount = session.Delete(strHQL);
            session.Flush();
            return nCount;
        }
        /// <summary>
        /// 按条件加载数据，返回符合条件的实体对象集合
        /// </summary>
        /// <typeparam name="T">返回的实体集合类型</typeparam>
        /// <param name="strHSql">执行的hql语句</param>
        /// <returns>返回查询结果集合</returns>
        public IList<T> Load<T>(string strHSql)
        {
            return session.CreateQuery(strHSql).List<T>();
        }

        /// <summary>
        /// 执行语句查询唯一数据
        /// </summary>
        /// <param name="strHql">查询唯一数据的HQL</param>
        /// <returns>结果字符</returns>
        public double UniqueData(string strHql)
        {
            // The text runs as native SQL through CreateSQLQuery, not HQL, and the single result
            // is converted to a double.
            object unique = session.CreateSQLQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<double>(unique);
        }
        #endregion
    }
}
