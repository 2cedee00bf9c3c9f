/*
 * Stores, updates, deletes and fetches pre-discharged patient records through the session held by
 * BaseDAO, with entity writes flushed immediately.
 */
using ModelMapping;
using NHibernate;
using NHibernate.AdoNet;
using System.Collections.Generic;
using System.Linq;


namespace DataDeal.IHDADT
{
    public class PreDischgedPatsDAO: BaseDAO
    {
        public PreDischgedPatsDAO(ISession session)
            : base(session)
        { 
        }

        public void DeletePreDischgedPats(PreDischgedPats entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        public void InsertBasicPreDischargePat(PreDischgedPats entity)
        {
            // Merge plus Flush inserts a new record or updates the one with the same key before
            // the method returns.
            session.Merge(entity);
            session.Flush();
        }

        public void UpdateBasicPreDischargedPats(string strHql)
        {
            var query = session.CreateQuery(strHql);
            // The bulk HQL statement runs straight against the database; its affected-row count is
            // not used, and entities already loaded in this session are not refreshed by it.
            query.ExecuteUpdate();
        }

        public void UpdateBasicPreDischargedPats(PreDischgedPats entity)
        {
            session.Merge(entity);
            session.Flush();
        }

        public PreDischgedPats GetBasicPreDischargedPats(string strHql)
        {
            // Returns the first matching record, or null when the query finds none.
            var list = session.CreateQuery(strHql).List();
            var aclPatients = list.Cast<PreDischgedPats>().ToList();
            if (aclPatients != null && aclPatients.Count > 0)
                return aclPatients[0];
            else
                return null;
        }
    }
}
