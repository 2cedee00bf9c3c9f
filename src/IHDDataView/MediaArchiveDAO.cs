/*
 * Runs one native SQL statement and converts its single result to the caller's type.
 */
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    public class MediaArchiveDAO : BaseDAO
    {
        public MediaArchiveDAO(ISession session)
            : base(session)
        {
        }

        public int ExecSql<T>(string strSql, ref T result)
        {
            int flag = 1;
            IQuery ret = session.CreateSQLQuery(strSql);

            // UniqueResult expects at most one row, and DataTransactionMethod converts that value
            // to T. The method returns 1 when nothing throws.
            result = DataTransactionMethod.TakeUniqueResultTransfer<T>(ret.UniqueResult());

            return flag;
        }

    }
}
