/*
 * Executes caller HQL against the session and returns either one diagnosis code string or a list
 * of strings. The int result acts as a found flag or as a count.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Linq;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;

namespace DataDeal.ELVARELDictAdmin
{
    public class DiagnosisDictDAO : BaseDAO, IDiagnosisDict<DiagnosisDict>
    {
        public DiagnosisDictDAO(ISession session) : base(session) { }

        public int Load(string strHql, ref string strDiagnosisCode)
        {
            int nRet = 0;
            object query = (this.session.
                CreateQuery(strHql)).UniqueResult();
            // strDiagnosisCode is always overwritten, even with null, and the return is 1 only for
            // a non-empty code.
            strDiagnosisCode = DataTransactionMethod.
                TakeUniqueResultTransfer<string>(query);
            if (!string.IsNullOrEmpty(strDiagnosisCode)) nRet = 1;
            return nRet;
        }

        public int Load(string strHql,
            ref List<string> strInfectIndicatorList)
        {
            int nRet = 0;
            IList ilist = this.session.CreateQuery(strHql).List();
            // Here the list is cleared only after the null check, so a null result keeps the
            // caller's old entries. Each row is cast to string by the foreach.
            if (ilist == null) return nRet;
            strInfectIndicatorList.Clear();
            foreach (string query in ilist)
            {
                strInfectIndicatorList.Add(query);
            }
            nRet = strInfectIndicatorList.Count;
            return nRet;
        }
    }
}
