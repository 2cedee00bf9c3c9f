/*
 * Stores, changes, removes and counts DrugPrescMasterTemp records through the NHibernate session
 * held by BaseDAO. Save and Delete flush at once so their SQL reaches the database before
 * returning, Update runs an HQL bulk statement, and UniqueValue runs native SQL that returns one
 * number.
 */
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// DrugPrescMasterTempDAO
    /// </summary>
    public class DrugPrescMasterTempDAO:BaseDAO,
        IDrugPrescMasterTempDAO<DrugPrescMasterTemp>
    {
        /// <summary>
        /// 初始化DrugPrescMasterTempDAO.
        /// </summary>
        /// <param name="session"></param>
        public DrugPrescMasterTempDAO(ISession session): base(session) 
        { 
          
        }
        /// <summary>
        /// 保存临时医嘱记录
        /// </summary>
        /// <param name="entity"></param>
        public DrugPrescMasterTemp Save(DrugPrescMasterTemp entity)
        {
            session.Save(entity);
            // Flushing here sends the insert immediately, so constraint errors surface in this
            // call rather than at a later flush.
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 修改临时医嘱记录
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            // An HQL bulk update executes directly in the database and returns the affected row
            // count; entities already loaded in the session are not refreshed by it.
            return query.ExecuteUpdate();
        }
        /// <summary>
        /// 删除临时医嘱记录
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Delete(string strHQL)
        {
            // ISession.Delete with a query string loads every matching entity, deletes each one
            // and returns how many there were.
            int nRes = session.Delete(strHQL);
            session.Flush();
            return nRes;
        }
        /// <summary>
        /// 查询病人实时临时医嘱
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int UniqueValue(string strHQL)
        {
            // CreateSQLQuery treats the text as native SQL, not HQL.
            IQuery query = session.CreateSQLQuery(strHQL); 
            object obj = query.UniqueResult();
            // The single result is converted as a double and then cast, which truncates toward
            // zero, so 2.9 becomes 2.
            return (int)DataTransactionMethod.TakeUniqueResultTransfer<double>(obj);
        }
    }
}
