/*
 * Wraps an NHibernate ISession for PatInterestLabItem rows: Load fetches one row by its composite
 * id and Get runs an HQL query. Each write method flushes the session right after Save, Update or
 * Delete, so the change is sent to the database before the method returns.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDCheckDeal
{
    public class PatInterestLabItemDAO : BaseDAO
    {
        public PatInterestLabItemDAO(ISession session)
            : base(session)
        {
        }
        public PatInterestLabItem Load(PatInterestLabItemId id)
        {
            // session.Get returns null when no row has this id.
            PatInterestLabItem item = this.session.Get<PatInterestLabItem>(id);

            return item;
        }
        public PatInterestLabItem Save(PatInterestLabItem entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }
        public PatInterestLabItem Update(PatInterestLabItem entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        public void Del(PatInterestLabItem entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        public int Del(string strQry)
        {
            // Deletes every object the HQL query returns and gives back how many were deleted.
            int nRet = session.Delete(strQry);
            session.Flush();
            return nRet;
        }
        public IList<PatInterestLabItem> Get(string strQry)
        {
            IQuery ifind = this.session.CreateQuery(strQry);
            return ifind.List<PatInterestLabItem>();
        }
    }
}
