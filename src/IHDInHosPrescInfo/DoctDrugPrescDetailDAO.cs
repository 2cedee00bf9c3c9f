/*
 * Inserts prescription detail entities and deletes the ones an HQL query matches. Each call
 * flushes, so the changes reach the database before it returns.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 住院医嘱处方明细DAO
    /// </summary>
    public class DoctDrugPrescDetailDAO : BaseDAO
    {
        public DoctDrugPrescDetailDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 保存处方明细
        /// </summary>
        /// <param name="entity"></param>
        public DoctDrugPrescDetail Save(DoctDrugPrescDetail entity)
        {
            session.Save(entity);
            session.Flush();
            // The same instance is returned, carrying whatever identifier Save assigned.
            return entity;
        }

        /// <summary>
        /// 按HQL删除处方明细
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns>删除的条数</returns>
        public int Delete(string strHQL)
        {
            int nRes = session.Delete(strHQL);
            session.Flush();
            return nRes;
        }
    }
}
