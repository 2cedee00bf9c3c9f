/*
 * Deletes and saves transfer records through the session from BaseDAO, flushing after each call so
 * the change reaches the database immediately.
 */
using ModelMapping;

using NHibernate;


namespace DataDeal.IHDADT
{
    public class PatsInTransferringDAO : BaseDAO
    {

        public PatsInTransferringDAO(ISession session) : base(session) { }

        /// <summary>
        /// 删除已经接收的病患记录
        /// </summary>
        public int DeletePatInTranferring(string strHql)
        {
            // ISession.Delete with a query string deletes every entity the query matches and
            // returns how many were deleted.
            int nResult = session.Delete(strHql);
            session.Flush();
            return nResult;
        }

        /// <summary>
        /// 插入转科的病患记录
        /// </summary>
        public void InsertPatInTranferring(PatsInTransferring entity)
        {
            session.Save(entity);
            session.Flush();
        }
    }
}
