/*
 * Persists WaitBedPats entities through the inherited NHibernate session and runs caller-supplied
 * HQL and SQL for lookups, wait numbers and bulk deletes. The entity-based save, merge and delete
 * each flush right away, so their changes are sent to the database before the method returns.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Mapping;
using ModelMapping;
using System.Collections;

namespace DataDeal
{
    public class WaitBedPatsDAO : BaseDAO
    {
        public WaitBedPatsDAO(ISession session): base(session)
        {
        }

        public void InsertWaitBedPats(WaitBedPats entity)
        {
            session.Save(entity);
            session.Flush();
        }

        public void UpdateWaitBedPats(WaitBedPats entity)
        {
            // NHibernate's Merge copies the entity's state onto a session-held instance instead of
            // attaching the given object, so later edits to the passed entity are not tracked.
            session.Merge(entity);
            session.Flush();
        }

        public int getWaitNum(string strsql)
        {
            object obj = this.session.CreateSQLQuery(strsql).UniqueResult();
            // An empty table gives no row, and the first wait number is 1. The scalar is read as
            // decimal, then truncated to int.
            decimal waitNum = DataTransactionMethod.TakeUniqueResultTransfer<decimal?>(obj) ?? 1;
            return (int)waitNum;
        }

        /// <summary>
        /// This overload runs HQL as a bulk statement without loading entities; the entity overload
        /// below deletes one object and flushes.
        /// </summary>
        public void DeleteWaitBedPats(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            query.ExecuteUpdate();
        }

        public WaitBedPats GetWaitBedPats(string strHql)
        {
            IList il = this.session.CreateQuery(strHql).List();
            // Only the first row is returned, or null when nothing matches. Cast throws if the HQL
            // selects anything other than WaitBedPats entities.
            List<WaitBedPats> lwb = il.Cast<WaitBedPats>().ToList();
            if (lwb != null && lwb.Count > 0)
                return lwb[0];
            else return null;
        }

        public void DeleteWaitBedPats(WaitBedPats entity)
        {
            session.Delete(entity);
            session.Flush();
        }
    }
}
