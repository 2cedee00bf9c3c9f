/*
 * Saves and deletes temporary prescription detail rows through the session. It flushes after each
 * call, so the SQL runs at once rather than at the session's next flush.
 */
using NHibernate;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 模板DAO类
    /// </summary>
    public class DrugPrescDetailTempDAO : BaseDAO, IDrugPrescDetailTempDAO<ModelMapping.DrugPrescDetailTemp>
    {
        public DrugPrescDetailTempDAO(ISession session) : base(session) { }

        #region 药品临时处方明细Dao方法组

        public ModelMapping.DrugPrescDetailTemp Save(ModelMapping.DrugPrescDetailTemp entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }
        #endregion

        #region 删除某个临时处方明细
        /// <summary>
        /// 删除某个临时处方明细
        /// </summary>
        public int DeleteInHosPrescTempDetail(string strHql)
        {
            // NHibernate's Delete with a query string loads every matching object, deletes each
            // one and returns how many it deleted.
            int iCount = session.Delete(strHql);
            session.Flush();
            return iCount;
        }
        #endregion
    }
}
