/*
 * Persists PrepaymentRcpt entities, keyed by a string id, through a shared NHibernate session with
 * flushed writes and HQL delete and select. GetPrepaymentRcptAmount reads one numeric value from
 * an HQL query into a ref argument and returns a found flag.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
namespace DataDeal.LANNEVELChargeInfo
{
    public class PrepaymentRcptDAO : BaseDAO
    {
        public PrepaymentRcptDAO(ISession session)
            : base(session)
        {
        }

        public PrepaymentRcpt Load(string id)
        {
            PrepaymentRcpt PrepaymentRcpt = session.Get<PrepaymentRcpt>(id);
            return PrepaymentRcpt;

        }


        public PrepaymentRcpt Save(PrepaymentRcpt entity)
        {
            session.Save(entity);
            // Flushing sends the insert at once, as every write in this DAO does, so errors
            // surface inside this call.
            session.Flush();
            return entity;
        }

        public PrepaymentRcpt Update(PrepaymentRcpt entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        public void Del(PrepaymentRcpt entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        public int Del(string strQry)
        {
            int nCount = session.Delete(strQry);
            session.Flush();
            return nCount;
        }

        public IList<PrepaymentRcpt> Get(string strQry)
        {
            IQuery query = session.CreateQuery(strQry);
            return query.List<PrepaymentRcpt>();
           
        }

        public int GetPrepaymentRcptAmount(string strQry,ref double dAmount)
        {
            int nResult = 0;
            object objResult = session.CreateQuery(strQry).UniqueResult();
            double dResult = DataTransactionMethod.TakeUniqueResultTransfer<double>(objResult);
            // A result equal to zero is reported the same way as no value: dAmount is 0 and the
            // method returns 0. A result of 250.5 gives dAmount 250.5 and a return of 1.
            if (dResult == default(double))
            {
                dAmount = 0d;
            }
            else
            {
                dAmount = dResult;
                nResult = 1;
            }
           
            return nResult;
             
        }

    }
}
