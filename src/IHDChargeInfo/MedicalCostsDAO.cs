/*
 * Wraps an NHibernate session for MedicalCosts entities: lookup by id, save, update, delete by
 * entity or by query, and HQL listing. Each write flushes straight away, so the SQL reaches the
 * database before the method returns.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDChargeInfo
{
    public class MedicalCostsDAO : BaseDAO
    {
        public MedicalCostsDAO(ISession session)
            : base(session)
        {
        }
        public ModelMapping.MedicalCosts Load(string id)
        {
            // Get returns null when no row has this id.
            ModelMapping.MedicalCosts MedicalCostsOfDAO = session.Get<ModelMapping.MedicalCosts>(id);
            return MedicalCostsOfDAO;
        }
        public ModelMapping.MedicalCosts Save(ModelMapping.MedicalCosts entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }
        public ModelMapping.MedicalCosts Update(ModelMapping.MedicalCosts entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        public void Del(ModelMapping.MedicalCosts entity)
        {
            session.Delete(entity);
            session.Flush();

        }
        public int Del(string strQry)
        {
            // ISession.Delete with a query string deletes every entity the HQL matches and returns
            // how many there were.
            int lob = session.Delete(strQry);
            session.Flush();
            return lob;
        }
        public IList<ModelMapping.MedicalCosts> Get(string strQry)
        {
            IQuery query = session.CreateQuery(strQry);
            return query.List<ModelMapping.MedicalCosts>();
        }
    }
}
