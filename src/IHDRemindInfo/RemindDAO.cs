/*
 * Queries, inserts, merges and deletes reminder entities through the NHibernate session. Each
 * write flushes before it returns, so the change is sent to the database at once.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDRemindInfo
{
    /// <summary>
    /// 提醒记录数据访问对象
    /// </summary>
    public class RemindDAO : BaseDAO, IRemindDAO<Remind>
    {
        public RemindDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// Deletes every reminder that the HQL query returns; gives how many.
        /// </summary>
        public int Delete(string sHql)
        {
            int nRet = session.Delete(sHql);
            session.Flush();
            return nRet;
        }

        public System.Collections.IList Load(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            return query.List();
        }

        public Remind Save(Remind entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        public Remind Update(Remind entity)
        {
            // Merge copies the state onto the session's own instance. The argument is what gets
            // returned, and it is not that instance, so it stays detached.
            session.Merge(entity);
            session.Flush();
            return entity;
        }
    }
}
