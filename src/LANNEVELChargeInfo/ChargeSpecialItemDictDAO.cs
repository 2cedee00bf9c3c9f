/*
 * Reads and writes ChargeSpecialItemDict rows through a shared NHibernate session. It loads by
 * composite id, saves, updates and deletes single entities, and deletes or selects by HQL.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
namespace DataDeal.LANNEVELChargeInfo
{
    public class ChargeSpecialItemDictDAO : BaseDAO
    {
        public ChargeSpecialItemDictDAO(ISession session)
            : base(session)
        {
        }

        public ChargeSpecialItemDict Load(ChargeSpecialItemDictId id)
        {
            ChargeSpecialItemDict ChargeSpecialItemDict = session.Get<ChargeSpecialItemDict>(id);
            return ChargeSpecialItemDict;

        }


        public ChargeSpecialItemDict Save(ChargeSpecialItemDict entity)
        {
            session.Save(entity);
            // Each write flushes at once, so its SQL reaches the database before the method
            // returns and database errors surface here instead of later in the session.
            session.Flush();
            return entity;
        }

        public ChargeSpecialItemDict Update(ChargeSpecialItemDict entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        public void Del(ChargeSpecialItemDict entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        public int Del(string strQry)
        {
            // The string is an HQL query: the matching entities are loaded and deleted, and their
            // count is returned.
            int nCount = session.Delete(strQry);
            session.Flush();
            return nCount;
        }

        public IList<ChargeSpecialItemDict> Get(string strQry)
        {
            IQuery query = session.CreateQuery(strQry);
            return query.List<ChargeSpecialItemDict>();
           
        }
    }
}
