/*
 * Reads a single notice string with an HQL query through the NHibernate session.
 */
using ModelMapping;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class PrintNoticeDAO:BaseDAO,IPrintNotice<ModelMapping.PrintNotice>
    {
        public PrintNoticeDAO(NHibernate.ISession session)
            : base(session)
        {
        }

        public int Load(string strHql, ref string strNotice)
        {
            int nRet=0;

            object objResult = session.CreateQuery(strHql).UniqueResult();
            strNotice = DataTransactionMethod.TakeUniqueResultTransfer<string>(objResult);

            // Returns 1 when the notice is non-empty and 0 when it is null or empty, so callers
            // can tell whether a notice exists.
            if (!string.IsNullOrEmpty(strNotice))
                nRet = 1;

            return nRet;
            
        }
    }
}
