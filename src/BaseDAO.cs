using NHibernate;

namespace DataDeal
{
    /// <summary>
    /// Base for DAOs on an NHibernate session that the host opened and hands in.
    /// </summary>
    public abstract class BaseDAO
    {
        protected ISession session;

        public BaseDAO(ISession session)
        {
            this.session = session;
        }
    }
}
