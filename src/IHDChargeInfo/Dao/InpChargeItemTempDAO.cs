/*
 * Saves, deletes and queries temporary inpatient charge items through the NHibernate session,
 * flushing after each write so its SQL is sent before the method returns.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDChargeInfo.Dao
{
    /// <summary>
    /// 住院患者临时收费表数据访问类
    /// </summary>
    public class InpChargeItemTempDAO : BaseDAO
    {
        public InpChargeItemTempDAO(ISession session) : base(session) { }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="entity"></param>
        public InpChargeItemTemp Save(InpChargeItemTemp entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 按查询语句删除
        /// </summary>
        /// <param name="strQry">HQL查询语句</param>
        /// <returns>删除的记录数</returns>
        public int Del(string strQry)
        {
            // The session deletes the entities matched by the HQL string and returns how many
            // there were.
            int iresult = session.Delete(strQry);
            session.Flush();
            return iresult;
        }

        /// <summary>
        /// 按查询语句查询
        /// </summary>
        /// <param name="strQry">HQL查询语句</param>
        public IList<InpChargeItemTemp> Get(string strQry)
        {
            // The HQL comes whole from the caller and must select InpChargeItemTemp entities.
            IQuery query = session.CreateQuery(strQry);
            return query.List<InpChargeItemTemp>();
        }
    }
}
