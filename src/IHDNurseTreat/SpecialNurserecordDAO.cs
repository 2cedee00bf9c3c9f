/*
 * Reads and writes special-care nursing records through the session passed to the base
 * constructor. Merge and Delete flush before returning, so their changes reach the database at
 * once. Update runs a bulk HQL statement instead. The three scalar readers differ in language and
 * result type: UniqueData runs native SQL and yields long, SearchUniqueData runs HQL and yields
 * int, and SearchSqlUniqueData runs native SQL and yields int. Each converts through
 * TakeUniqueResultTransfer.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 特护记录单数据访问类
    /// </summary>
    public class SpecialNurserecordDAO : BaseDAO
    {
        public SpecialNurserecordDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 保存或修改特护记录
        /// </summary>
        /// <param name="entity">特护记录实体</param>
        public void Merge(SpecialNurserecord entity)
        {
            // Merge copies the entity's state onto the persistent instance with the same
            // identifier, loading or creating it. The object passed in stays detached, and Flush
            // then sends the insert or update.
            session.Merge(entity);
            session.Flush();
        }

        /// <summary>
        /// 执行更新HQL语句
        /// </summary>
        /// <param name="strHQL">HQL语句</param>
        /// <returns>影响行数</returns>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 删除HQL语句选出的实体
        /// </summary>
        /// <param name="strHQL">HQL语句</param>
        /// <returns>删除的实体数</returns>
        public int Delete(string strHQL)
        {
            // ISession.Delete(string) loads every entity the query selects and deletes each one.
            // The returned count is the number of matched entities, and a query matching nothing
            // gives 0.
            int nCount = session.Delete(strHQL);
            session.Flush();
            return nCount;
        }

        /// <summary>
        /// 按HQL加载实体集合
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="strHSql">HQL语句</param>
        /// <returns>实体集合</returns>
        public IList<T> Load<T>(string strHSql)
        {
            return session.CreateQuery(strHSql).List<T>();
        }

        /// <summary>
        /// 执行SQL语句取唯一值(序列值)
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>唯一值</returns>
        public long UniqueData(string strSql)
        {
            // UniqueResult throws if the query yields more than one row, so the SQL must return a
            // single value.
            object unique = session.CreateSQLQuery(strSql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<long>(unique);
        }

        /// <summary>
        /// 执行HQL语句取唯一值(计数)
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <returns>唯一值</returns>
        public int SearchUniqueData(string strHql)
        {
            object unique = session.CreateQuery(strHql).UniqueResult();
            // Same single-row rule as UniqueData, but the text is HQL and the value is converted
            // to int.
            return DataTransactionMethod.TakeUniqueResultTransfer<int>(unique);
        }

        /// <summary>
        /// 执行SQL语句取唯一值(计数)
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>唯一值</returns>
        public int SearchSqlUniqueData(string strSql)
        {
            object unique = session.CreateSQLQuery(strSql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<int>(unique);
        }
    }
}
