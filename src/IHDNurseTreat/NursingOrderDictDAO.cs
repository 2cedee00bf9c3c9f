/*
 * Persists and queries nursing order dictionary entities through one NHibernate session. Save,
 * merge and delete flush at once, so their changes are written before the method returns. The
 * string update runs as a bulk HQL statement without a flush. Load and UniqueData only read, using
 * caller-supplied HQL and native SQL respectively.
 */
using System.Collections.Generic;
using System.Collections;
using NHibernate;
using ModelMapping;
namespace DataDeal.IHDNurseTreat
{
  /// <summary>
	/// HIS_5.3.4
	/// 2014-04-23
	/// 护理医嘱常用字典信息表，保存医嘱名称简称、快捷分类、护理内容等。DAO
	/// </summary>
    public class NursingOrderDictDAO : BaseDAO, INursingOrderDictDAO<NursingOrderDict>
    {
        public NursingOrderDictDAO(ISession session)
            : base(session)
        {

        }

        #region INursingOrderDictDAO 成员
        /// <summary>
        /// 新增护理医嘱常用字典
        /// </summary>
        /// <param name="entity">护理医嘱常用字典</param>
        /// <returns>护理医嘱常用字典</returns>
        public NursingOrderDict Save(NursingOrderDict entity)
        {
            // Save assigns the identifier to the entity, so returning it gives the caller the
            // stored key.
            session.Save(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// Merge
        /// </summary>
        /// <param name="entity">护理医嘱常用字典</param>
        public void Merge(NursingOrderDict entity)
        {
            // Only the state is merged; the session's returned instance is discarded, so the
            // argument itself remains detached.
            session.Merge(entity);
            session.Flush();
        }

        /// <summary>
        /// 更新护理医嘱常用字典
        /// </summary>
        /// <param name="strHQL">更新语句</param>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            // Returns the number of rows the bulk statement affected.
            return query.ExecuteUpdate();
        }
        

        /// <summary>
        ///  根据条件删除(物理删除)
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Delete(string strHQL)
        {
            // The number of deleted objects that session.Delete reports is not passed on; the
            // method returns the constant 1 once the flush completes.
            session.Delete(strHQL);
            session.Flush();
            return 1;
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
            // This runs native SQL through CreateSQLQuery, so the text must be written for the
            // database rather than in HQL.
            object unique = session.CreateSQLQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<double>(unique);
        }
        #endregion
    }
}
