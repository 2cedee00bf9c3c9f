/*
 * NHibernate data access for charge price schedule records, over a session given by the caller.
 * Every write flushes the session straight away, so inserts, updates and deletes reach the
 * database when the call returns rather than at a later flush. Reads go through Get or through a
 * caller-supplied HQL string.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;

namespace DataDeal.LANNEVELChargeInfo
{
    /// <summary>
    /// 类名：ChargePriceScheduleDAO
    /// 功能说明：收费标表DAO操作类
    /// </summary>
    public class ChargePriceScheduleDAO : BaseDAO
    {
        #region 构造方法
        public ChargePriceScheduleDAO(ISession session)
            : base(session)
        {
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// 加载指定的记录
        /// </summary>
        /// <param name="id">记录的Key值</param>
        /// <returns>找到的记录,如果找不到,返回null</returns>
        public ChargePriceSchedule Load(string id)
        {
            // ISession.Get returns null when no row has this key, rather than throwing.
            ChargePriceSchedule clsChargePriceSchedule = session.Get<ChargePriceSchedule>(id);
            return clsChargePriceSchedule;
        }
        #endregion

        #region 添加、更新记录
        /// <summary>
        /// 保存记录(添加记录)
        /// </summary>
        /// <param name="entity">要保存的记录</param>
        public ChargePriceSchedule Save(ChargePriceSchedule entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entity">要更新的记录</param>
        public ChargePriceSchedule Update(ChargePriceSchedule entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        #endregion

        #region 删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entity">要删除的实体</param>
        public void Del(ChargePriceSchedule entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 删除指定的多笔记录
        /// </summary>
        /// <param name="strQry">删除条件</param>
        /// <returns>删除的记录数</returns>
        public int Del(string strQry)
        {
            // This overload runs strQry as an HQL query, deletes each object that query returns
            // and reports how many that was.
            int nRet = session.Delete(strQry);
            session.Flush();
            return nRet;
        }
        #endregion

        /// <summary>
        /// 获取符合条件的实体
        /// </summary>
        public IList<ChargePriceSchedule> Get(string strQry)
        {
            // strQry must be HQL whose results are ChargePriceSchedule entities, since the list is
            // typed to that class.
            IQuery query = session.CreateQuery(strQry);
            return query.List<ChargePriceSchedule>();
        }
    }
}
