/*
 * Writes nurse record image sheet data through the shared NHibernate session. Save and Merge flush
 * at once so the change reaches the database before they return, Update runs an HQL bulk statement
 * and returns the affected row count, and Delete removes every object its query returns and
 * reports how many.
 */
using NHibernate;
using NHibernate.Linq;
using ModelMapping;
using EMRS.DataModel;
namespace DataDeal.IHDNurseTreat
{
    public class NurserecordImagesheetDAO : BaseDAO, INurserecordImagesheetDAO<NurserecordImagesheet>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="session">数据会话</param>
        public NurserecordImagesheetDAO(NHibernate.ISession session)
            : base(session)
        {
        }
        public NurserecordImagesheet Save(NurserecordImagesheet entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }
        public void Merge(NurserecordImagesheet entity)
        {
            session.Merge(entity);
            session.Flush();
        }
        public int Update(string strHQL)
        {
            IQuery qry = session.CreateQuery(strHQL);
            // A bulk HQL update goes straight to the database without loading entities, so objects
            // already held by the session are not refreshed.
            return qry.ExecuteUpdate();
        }
        public int Delete(string strHQL)
        {
            int nCount = session.Delete(strHQL);
            session.Flush();
            return nCount;
        }
    }
}
