/*
 * Data access for critical-care nursing record sheets through an NHibernate session passed in by
 * the caller. Save and Merge flush at once, so their changes reach the database before they
 * return. Update runs a bulk HQL statement and Delete removes the objects an HQL query selects.
 * Load returns typed HQL results, and UniqueData reads one native SQL value as a double.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using System.Collections;
using NHibernate.Cfg;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 数据访问基类
    /// </summary>
    public class CriticalNurserecordSheetDAO : BaseDAO, ICriticalNurserecordSheetDAO<CriticalNurserecordSheet>
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">会话</param>
        public CriticalNurserecordSheetDAO(ISession session)
            : base(session)
        {

        }

        #endregion

        #region 基本方法

            #region 保存监护记录样本信息
            /// <summary>
            /// 保存监护记录样本信息
            /// </summary>
            /// <param name="entity">实体类型</param>
            /// <returns>实体类型</returns>
            public CriticalNurserecordSheet Save(CriticalNurserecordSheet entity)
            {
                // Flushing here sends the insert immediately instead of waiting for a later flush
                // or commit on the shared session.
                session.Save(entity);
                session.Flush();
                return entity;
            }
            #endregion

            #region 修改监护记录样本信息
            /// <summary>
            /// 修改监护记录样本信息
            /// </summary>
            /// <param name="entity">实体类型</param>
            public void Merge(CriticalNurserecordSheet entity)
            {
                // Merge copies the given object's state onto the session's instance, loading it
                // first if needed. The passed object itself does not become attached.
                session.Merge(entity);
                session.Flush();
            }
            #endregion

            #region 修改数据
            /// <summary>
            /// 修改数据
            /// </summary>
            /// <param name="strHQL">HQL语句</param>
            /// <returns>成功返回大于0，不成功返回0</returns>
            public int Update(string strHQL)
            {
                // ExecuteUpdate runs directly against the database and skips the session cache.
                // Objects already loaded in this session may keep their old values.
                IQuery query = session.CreateQuery(strHQL);
                return query.ExecuteUpdate();
            }
            #endregion

            #region 删除监护记录样本信息

            /// <summary>
            /// 删除监护记录样本信息
            /// </summary>
            /// <param name="strHQL">HQL语句</param>
            /// <returns>成功返回大于0，不成功返回0</returns>
            public int Delete(string strHQL)
            {
                // This overload runs the string as an HQL query, deletes every object it returns,
                // and returns how many were deleted. An empty result deletes nothing and returns
                // 0.
                int iCount = session.Delete(strHQL);
                session.Flush();
                return iCount;
            }
            #endregion

            #region 获取监护记录样本集
            /// <summary>
            /// 获取监护记录样本集
            /// </summary>
            /// <typeparam name="T">返回集合</typeparam>
            /// <param name="strHSql">HQL语句</param>
            /// <returns>集合</returns>
            public IList<T> Load<T>(string strHSql)
            {
                return session.CreateQuery(strHSql).List<T>();
            }

            #endregion

            #region 获取表列最大序列值

            /// <summary>
            /// 获取新的监护记录表序列值
            /// </summary>
            /// <param name="strHql">SQL语句</param>
            /// <returns>成功返回大于0，不成功返回0</returns>
            public double UniqueData(string strHql)
            {
                Object resultvalue = session.CreateSQLQuery(strHql).UniqueResult();
                // The query is native SQL, not HQL. Only a single value is expected, and it is
                // converted to double by the shared helper.
                return DataTransactionMethod.TakeUniqueResultTransfer<double>(resultvalue);
            }
            #endregion

        #endregion
    }
}
