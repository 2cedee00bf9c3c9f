/*
 * Wraps the NHibernate session for LabSheetItems: loading by composite id, saving, updating,
 * deleting, and listing by HQL. Each write flushes the session at once, so changes are sent to the
 * database before the method returns, within whatever transaction the session holds.
 */
using System.Collections.Generic;
using NHibernate;
using System.Collections;
using ModelMapping;
using NHibernate.Linq;

namespace DataDeal.IHDCheckDeal
{
    public class LabSheetItemsDAO : BaseDAO
    {
        public LabSheetItemsDAO(ISession session)  : base (session)
        {}

        public LabSheetItems Load(LabSheetItemsId id)
        {
            // ISession.Get returns null when no row has this id.
            LabSheetItems  result = this.session.Get<LabSheetItems>(id);

            return result;
        }

        public LabSheetItems Save(LabSheetItems entity)
        {
            this.session.Save(entity);
            this.session.Flush();
            return entity;
        }

        public LabSheetItems Update(LabSheetItems entity)
        {
            this.session.Update(entity);
            this.session.Flush();
            return entity;
        }

        public void Del(LabSheetItems entity)
        {
            this.session.Delete(entity);
            this.session.Flush();
        }

        public int Del(string strQry)
        {
            // Deletes every object the HQL string matches, flushes, and returns the number
            // deleted.
            int result = session.Delete(strQry);
            this.session.Flush();
            return result;
        }
        
        public IList<LabSheetItems> Get(string strQry)
        {
            IQuery iQuery = session.CreateQuery(strQry);
            return iQuery.List<LabSheetItems>();
        }

        public IList<LabSheetItems> GetSheetItems(string strQry)
        {
            // Behaves the same as Get, listing the HQL result as LabSheetItems.
            return session.CreateQuery(strQry).List<LabSheetItems>();
        }
    }
}
