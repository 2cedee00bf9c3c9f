/*
 * Runs HQL through the NHibernate session inherited from BaseDAO and returns mapped
 * ModelMapping.BzdmVsYbdm rows in two forms. Load converts each row's key fields (Dw, Gg, Mc) and
 * its Memo, Ybmc and Zfbl values to strings with DataTransactionMethod.GetStrValue. It replaces
 * the caller's list contents with the results and returns the new count. Get returns the typed
 * entities unchanged.
 */
using System.Collections.Generic;


using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class BzdmVsYbdmDAO : BaseDAO, IBzdmVsYbdm<ModelMapping.BzdmVsYbdm>
    {
        public BzdmVsYbdmDAO(ISession session)
            : base(session)
        { }

        public int Load(string strHql, ref IHDBZDMVSYBDMList clsListBZDMVSYBDM)
        {
            int iFlag = 0;
            System.Collections.IList clsListZDVSSWGNF = session.CreateQuery(strHql).List();
            // The list is cleared only after the query has run, so if CreateQuery or List throws,
            // the caller's list keeps its old contents.
            clsListBZDMVSYBDM.Clear();

            if (clsListZDVSSWGNF != null)
            {
                IHDBZDMVSYBDM clsBZDNVSYBDM;
                // Each result is cast to BzdmVsYbdm, so a query selecting any other type throws an
                // InvalidCastException here.
                foreach (ModelMapping.BzdmVsYbdm clsInfo in clsListZDVSSWGNF)
                {
                    clsBZDNVSYBDM = new IHDBZDMVSYBDM();
                    clsBZDNVSYBDM.strDW = DataTransactionMethod.GetStrValue(clsInfo.Id.Dw);
                    clsBZDNVSYBDM.strGG = DataTransactionMethod.GetStrValue(clsInfo.Id.Gg);
                    clsBZDNVSYBDM.strMC = DataTransactionMethod.GetStrValue(clsInfo.Id.Mc);
                    clsBZDNVSYBDM.strMemo = DataTransactionMethod.GetStrValue(clsInfo.Memo);
                    clsBZDNVSYBDM.strYBMC = DataTransactionMethod.GetStrValue(clsInfo.Ybmc);
                    clsBZDNVSYBDM.strZFBL = DataTransactionMethod.GetStrValue(clsInfo.Zfbl);
                    clsListBZDMVSYBDM.Add(clsBZDNVSYBDM);

                }
                iFlag = clsListBZDMVSYBDM.Count;
                return iFlag;
            }
            else
            {
                // When the query result is null, the caller gets an emptied list and 0.
                return iFlag;
            }
        }

        public IList<ModelMapping.BzdmVsYbdm> Get(string strQry)
        {
            IQuery query = session.CreateQuery(strQry);
            return query.List<ModelMapping.BzdmVsYbdm>();
        }

    }
}
