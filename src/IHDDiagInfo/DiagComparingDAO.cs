/*
 * Writes diagnosis comparison records: Save merges and flushes, Update only marks the item for
 * writing at the next flush, and Delete removes whatever an HQL query returns.
 */
using NHibernate;
using NHibernate.Cfg;

using ModelMapping;

namespace DataDeal.IHDDiagInfo
{
    public class DiagComparingDAO : BaseDAO
    {
        public DiagComparingDAO(ISession session)
            : base(session)
        {
        }

        public void Save(DiagComparing item)
        {
            // Merge copies the state onto a session-held instance, so the item passed in stays
            // detached.
            session.Merge(item);
            session.Flush();
        }

        public void Update(DiagComparing item)
        {
            session.Update(item);            
        }

        public int Delete(string  strHql)
        {            
            int nRecord = session.Delete(strHql);
            session.Flush();
            return nRecord;
        }
    }
}
