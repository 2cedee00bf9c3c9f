/*
 * Data access for nurse record templates over an NHibernate session passed in at construction.
 * Save, Merge and Delete flush immediately, so their changes reach the database before the call
 * returns. Update runs a bulk HQL statement, and the two read methods query with HQL or native
 * SQL.
 */
using ModelMapping;
using System.Collections.Generic;

namespace DataDeal.IHDNurseTreat
{
    //护士记录模板数据处理类
    public class NurseRecordTemplateDAO : BaseDAO, INurseRecordTemplateDAO<ModelMapping.NurseRecordTemplate>
    {
        public NurseRecordTemplateDAO(NHibernate.ISession session) :
            base(session)
        {
        }

        #region  SAVE
        /// <summary>
        /// 将一个新的对象插入到数据库中(插入成功返回实体类对象)
        /// </summary>
        /// <param name="entity">SAVE对象的实体类</param>
        /// <returns>实体类对象</returns>
        public ModelMapping.NurseRecordTemplate Save(ModelMapping.NurseRecordTemplate entity)
        {
            // Save assigns the identifier to entity, so the object returned is the same instance,
            // now persistent.
            session.Save(entity);
            session.Flush();
            return entity;
        }
        #endregion

        #region 将数据插入或者更新到数据库中(MERGE)
        /// <summary>
        /// 将数据插入或者更新到数据库中
        /// </summary>
        /// <param name="entity">MERGE对象的实体类</param>
        public void Merge(ModelMapping.NurseRecordTemplate entity)
        {
            // Merge copies the state onto an instance managed by the session, and its result is
            // discarded here, so the entity that was passed in stays detached.
            session.Merge(entity);
            session.Flush();
        }
        #endregion

        #region 数据的更新处理
        /// <summary>
        /// 数据更新
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Update(string strHQL)
        {
            NHibernate.IQuery iquery = session.CreateQuery(strHQL);
            // A bulk HQL update bypasses the session cache and returns the number of affected
            // rows; nothing is flushed here.
            return iquery.ExecuteUpdate();
        }
        #endregion

        #region 数据库内容删除
        /// <summary>
        /// 功能：数据库内容删除
        /// 参数：
        /// strHQL－删除条件
        /// 返回：int
        /// </summary>
        /// <param name="strHQL">strHQL－删除条件</param>
        /// <returns>成功：删除记录数，失败：0。</returns>
        public int Delete(string strHQL)
        {
            // This ISession.Delete overload loads every object the query matches, deletes each one
            // and returns how many were deleted.
            int nresult = session.Delete(strHQL);
            session.Flush();
            return nresult;
        }
        #endregion

        #region 获取数据
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="strHSql"></param>
        /// <returns></returns>
        public IList<T> Load<T>(string strHSql)
        {
            return session.CreateQuery(strHSql).List<T>();
        }
        #endregion

        #region 获取数据
        /// <summary>
        /// 功能：获取唯一数据
        /// 参数：
        /// strHql－SQL查询语句
        /// 返回：double-数据
        /// </summary>
        /// <param name="strHql">SQL查询语句</param>
        /// <returns>double-数据</returns>
        public double UniqueData(string strHql)
        {
            // CreateSQLQuery takes native SQL rather than HQL, and UniqueResult throws if more
            // than one row comes back.
            object obj = session.CreateSQLQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<double>(obj);
        }
        #endregion

    }
}
