/*
 * Runs a given HQL query, turns each result row into an IHDDiagCorr added to the caller's list,
 * and returns how many entries the list then holds.
 */
using System.Collections.Generic;

using NHibernate;
using ModelMapping;
using EMRS.DataModel;
using System.Collections;

namespace DataDeal.ELVARELDictAdmin
{
    public class DiagCorrDictDAO : BaseDAO, IDiagCorrDict<DiagCorrDict>
    {
        public DiagCorrDictDAO(ISession session) : base(session) { }

        public int Load(string strHql, ref IHDDiagCorrList clsListDiagCorr)
        {
            int nRecordCount = 0;

            IList iList = session.CreateQuery(strHql).List();
            // The list is cleared before the null check, so the caller's earlier contents are lost
            // even when the query yields nothing; the list argument must not be null.
            clsListDiagCorr.Clear();
            if (iList == null)
                return nRecordCount;

            // Each row must be a list whose columns are, in order, serial number, name, a
            // single-character code and input code, matching the query's select clause.
            foreach (IList ilTemp in iList)
            {
                IHDDiagCorr clsDiagCorr = new IHDDiagCorr();
                clsDiagCorr.nSerialNO = DataTransactionMethod.GetIntValue(ilTemp[0]);
                clsDiagCorr.strDiagCorrName = DataTransactionMethod.GetStrValue(ilTemp[1]);
                clsDiagCorr.chDiagCorrCode = DataTransactionMethod.GetCharValue(ilTemp[2]);
                clsDiagCorr.strInputCode = DataTransactionMethod.GetStrValue(ilTemp[3]);
                clsListDiagCorr.Add(clsDiagCorr);
            }
            nRecordCount = clsListDiagCorr.Count;

            return nRecordCount;
        }
    }
}
