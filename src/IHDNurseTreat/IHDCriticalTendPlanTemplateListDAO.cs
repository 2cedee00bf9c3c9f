/*
 * Data access for nursing plan template lists through an NHibernate session passed in by the
 * caller. Save flushes at once, and Update and Delete both run HQL through ExecuteUpdate. Load
 * runs native SQL and returns raw rows.
 */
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
    public class IHDCriticalTendPlanTemplateListDAO : BaseDAO, IIHDCriticalTendPlanTemplateListDAO<IHDCriticalTendPlanTemplateList>
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">会话</param>
        public IHDCriticalTendPlanTemplateListDAO(ISession session)
            : base(session)
        {

        }

        #endregion

        #region 基本方法
            #region 保存监护记录样本集
            /// <summary>
            /// 保存监护记录样本集
            /// </summary>
            /// <param name="entity">实体类型</param>
            /// <returns>实体类型</returns>
            public IHDCriticalTendPlanTemplateList Save(IHDCriticalTendPlanTemplateList entity)
            {
                // The flush makes the insert reach the database before the entity is returned to
                // the caller.
                session.Save(entity);
                session.Flush();
                return entity;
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
                IQuery query = session.CreateQuery(strHQL);
                // The return value is the number of rows the bulk statement affected.
                return query.ExecuteUpdate();
            }
            #endregion

            #region 删除监护记录样本集

            /// <summary>
            /// 删除监护记录样本集
            /// </summary>
            /// <param name="strHQL">HQL语句</param>
            /// <returns>成功返回大于0，不成功返回0</returns>
            public int Delete(string strHQL)
            {
                // Delete shares Update's path, so the string must be a full bulk HQL statement,
                // such as a delete statement, that ExecuteUpdate accepts. No objects are loaded or
                // flushed.
                return Update(strHQL);
            }
            #endregion

        #region 获取监护记录样本集

        /// <summary>
        /// 获取监护记录样本集
        /// </summary>
        /// <param name="strHql">HQL语句(strSQL的mapping）</param>
        /// <returns>实体集合</returns>
        public IList Load(string strHql)
        {

            // The string runs as native SQL. Each element is a row of column values, or a single
            // value when only one column is selected, not a mapped entity.
            IList list = session.CreateSQLQuery(strHql).List();

            return list;
        }
        #endregion
        #endregion
    }
}
