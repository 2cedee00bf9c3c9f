/*
 * Data access for DeliverRankMaster over an NHibernate ISession. Delete and Merge flush at once,
 * so their changes reach the database during the call. GetDliverRankMaster runs an HQL query and
 * returns its first result, or null.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDRank
{
    public class DeliverRankMasterDAO : BaseDAO
    {
        public DeliverRankMasterDAO(NHibernate.ISession session)
            : base(session)
        {
        }

        public void Delete(DeliverRankMaster entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        public DeliverRankMaster GetDliverRankMaster(string strHql)
        {
            IList list = session.CreateQuery(strHql).List();
            // The cast throws if the query yields anything other than DeliverRankMaster rows.
            List<DeliverRankMaster> drms = list.Cast<DeliverRankMaster>().ToList();
            if (drms != null && drms.Count > 0)
            {
                return drms[0];
            }
            else
            {
                return null;
            }
        }
        public void Merge(DeliverRankMaster item)
        {
            session.Merge(item);
            session.Flush();
        }
    }

    
}
