/*
 * Reads one input-code string from caller HQL through the session.
 */
using NHibernate;
using EMRS.DataModel;
using ModelMapping;
using NHibernate.Linq;

namespace DataDeal.ELVARELDictAdmin
{
    public class PriceItemNameDictDAO : BaseDAO, IPriceItemNameDict<PriceItemNameDict>
    {
        public PriceItemNameDictDAO(ISession session) : base(session) { }

        public int Load(string strHql, ref string strInputCode)
        {
            int nRet = 0;
            object query = (this.session.CreateQuery(strHql)).
                UniqueResult();
            // strInputCode is overwritten even with null. The return is 1 only for a non-empty
            // value, otherwise 0.
            strInputCode = DataTransactionMethod.
                TakeUniqueResultTransfer<string>(query);
            if (!string.IsNullOrEmpty(strInputCode)) nRet = 1;
            return nRet;
        }
    }
}
