/*
 * Runs a caller-supplied HQL bulk update through the inherited NHibernate session and discards the
 * affected-row count.
 */
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDADT
{
	public class OrdersDAO : BaseDAO
	{
		public OrdersDAO(ISession session):base(session)
		{
		}

        public void UpdateOrderStatus(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            query.ExecuteUpdate();
        }
	}
}
