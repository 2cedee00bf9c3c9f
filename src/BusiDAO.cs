/*
 * Abstract base that hands subclasses one shared stateless NHibernate session.
 */
namespace DataDeal
{
    public abstract class BusiDAO
    {
        protected NHibernate.IStatelessSession session;

        public BusiDAO(NHibernate.IStatelessSession session)
        {
            this.session = session;
        }
    }
}
