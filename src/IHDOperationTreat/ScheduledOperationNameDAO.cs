/*
 * Deletes and adds scheduled operation name records through the NHibernate session, flushing after
 * each so the change reaches the database before the method returns.
 */
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;


namespace DataDeal.IHDOperationTreat
{
    public class ScheduledOperationNameDAO : BaseDAO, IScheduledOperationNameDAO
    {
        public ScheduledOperationNameDAO(ISession session):base(session)	{}

        #region IScheduledOperationNameDAO Members

        /// <summary>
        /// 删除手术名录
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int DeleteOperationScheduleName(string strHql)
        {
            int nRes = 0;
            // session.Delete with query text deletes every entity the query returns and gives back
            // how many it deleted.
            nRes = session.Delete(strHql);
            session.Flush();
            return nRes;
        }

        /// <summary>
        /// 新增手术名录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertScheduledOperationName(ScheduledOperationName entity)
        {
            int nRes = 0;
            session.Save(entity);
            session.Flush();
            // Reports 1 once Save and Flush have finished without throwing.
            nRes = 1;
            return nRes;
        }

        #endregion
    }
}
