/*
 * Collects the old codes returned by a caller-supplied HQL query into the caller's string list and
 * returns their count.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    public class DiagnosisCodeCompareDAO : BaseDAO, IDiagnosisCodeCompare <ModelMapping.DiagnosisCodeCompare>
    {
        public DiagnosisCodeCompareDAO(ISession session)
           : base(session)
        { }

        public int Load(string strHql, ref List<string> strListOldCode)
        {
            int num = 0;

            System.Collections.IList iter = session.CreateQuery(strHql).List();
            strListOldCode.Clear();
            if (iter == null)
                return num;

            // Each result is cast to string, so the query must select a single string-typed
            // column.
            foreach (string strOldCode in iter)
            {
                strListOldCode.Add(strOldCode);
            }

            num = strListOldCode.Count;
            return num;
        }
    }
}
