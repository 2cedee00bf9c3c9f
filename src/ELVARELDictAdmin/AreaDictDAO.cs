/*
 * Runs a query expected to yield a single value, passes that value back as a string through the
 * ref argument, and returns 1 when it is non-empty, else 0.
 */
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class AreaDictDAO : BaseDAO, IAreaDict<AreaDict>
    {

        public AreaDictDAO(ISession session)
            : base(session)
        {
        }
        public int Load(string strHql, ref string strAreaName)
        {
            int nResult = 0;
            object uniqueResult = session.CreateQuery(strHql).UniqueResult();
            strAreaName = DataTransactionMethod.TakeUniqueResultTransfer<string>(uniqueResult);
            if (strAreaName != null && strAreaName != string.Empty)
                nResult = 1;
            return nResult;
        }
    }
}
