/*
 * Loads, saves, updates and deletes TrailItems entities through an NHibernate session, and reads a
 * new ID with a raw SQL query. Every write flushes immediately, so database errors are thrown from
 * the call itself.
 */
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDRemindInfo
{
    public class TrailItemsDAO : BaseDAO, ITrailItemsDAO<TrailItems>
    {
        #region 构造函数
        /// 功能：构造函数
        /// 参数：<see cref="ISession"/> session：会话
        public TrailItemsDAO(ISession session)
            : base(session)
        { }
        #endregion

        #region TrailItemsDAO 成员
        public TrailItems Load(long id)
        {
            // The key is converted to decimal to match the mapped identifier type; Get returns
            // null when no row has that ID.
            TrailItems entity = session.Get<TrailItems>((decimal)id);
            return entity;
        }
        public TrailItems Save(TrailItems entity)
        {
            session.Save(entity);

            session.Flush();

            return entity;
        }
        public TrailItems Update(TrailItems entity)
        {
            // Merge writes the state onto a session-managed copy, but the method returns the
            // detached object that was passed in.
            session.Merge(entity);

            session.Flush();

            return entity;
        }
        public void Delete(TrailItems entity)
        {
            session.Delete(entity);
            session.Flush();

        }
        public long FetchNewTrailItemID(string strHQL)
        {
            object query = session.CreateSQLQuery(strHQL).UniqueResult();
            // The single result is converted as a double and then cast to long, dropping any
            // fraction: 12.0 becomes 12.
            return (long)DataTransactionMethod.TakeUniqueResultTransfer<double>(query);
        }
        #endregion
    }
}
