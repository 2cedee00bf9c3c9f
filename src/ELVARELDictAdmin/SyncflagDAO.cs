/*
 * Reads an integer flag with native SQL and changes it with an HQL update, both through the
 * NHibernate session.
 */
using ModelMapping;
using NHibernate;
using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    public class SyncflagDAO:BaseDAO,ISyncflag<ModelMapping.Syncflag>
    {

        public SyncflagDAO(NHibernate.ISession session)
            : base(session)
        {
        }
        public int Load(string strHql, ref int nEMRRISFlag)
        {
            int nRet = 0;

            object objResult = session.CreateSQLQuery(strHql).UniqueResult();
            nEMRRISFlag = DataTransactionMethod.TakeUniqueResultTransfer<int>(objResult);
            // The flag is returned through nEMRRISFlag; the method's return value stays 0
            // regardless.
            return nRet;
        }
        public int STOPEMRRISFlag(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            // Returns the number of rows the HQL update affected.
            return query.ExecuteUpdate();
        }
    }
}
