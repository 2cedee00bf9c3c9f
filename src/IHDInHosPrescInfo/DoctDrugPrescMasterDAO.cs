/*
 * Inserts prescription master entities with an immediate flush and runs caller HQL bulk updates.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 住院医嘱处方主记录DAO
    /// </summary>
    public class DoctDrugPrescMasterDAO : BaseDAO
    {
        public DoctDrugPrescMasterDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 保存处方主记录
        /// </summary>
        /// <param name="entity"></param>
        public DoctDrugPrescMaster Save(DoctDrugPrescMaster entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 按HQL更新处方主记录
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns>更新的条数</returns>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            // ExecuteUpdate runs straight against the database and returns the row count. Entities
            // already loaded in this session keep their old values.
            return query.ExecuteUpdate();
        }
    }
}
