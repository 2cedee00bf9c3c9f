/*
 * Writes drug dispense records through the session, one entity per call. The class has no access
 * modifier, so it is internal to its assembly.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// HIS_5.3.5
    /// 2014-04-15
    /// 药品发放登记表
    /// </summary>
    class DrugDispenseRecDAO : BaseDAO, IDrugDispenseRecDAO
    {
        public DrugDispenseRecDAO(ISession session)
            : base(session)
        {

        }

        #region IDrugDispenseRecDAO 成员

        /// <summary>
        /// 药品发放登记表写入数据
        /// </summary>
        /// <param name="entity"></param>
        public void InsertDrugDispenseRec(DrugDispenseRec entity)
        {
            session.Save(entity);
            // Flush sends the insert to the database now, rather than at the session's next flush.
            session.Flush();
        }

        #endregion
    }
}
