/*
 * Loads one string column from caller HQL into a list of drug spec strings and returns how many
 * were added.
 */
using System.Collections.Generic;
using NHibernate;
using System.Collections;

using NHibernate.Linq;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class IHDListDrugSpecDAO : BaseDAO, IIHDListDrugSpec<DrugStock>
    {
        public IHDListDrugSpecDAO(ISession session) : base(session) { }

        public int Load(string strHql, ref List<string> strListDrugSpec)
        {
            int nRet = 0;
            IList ilist = this.session.CreateQuery(strHql).List();
            // Clearing before the null check leaves the list empty on a null result. Each row is
            // cast to string and then passed through GetStrValue.
            strListDrugSpec.Clear();
            if (ilist == null) return nRet;
            foreach (string query in ilist)
            {
                strListDrugSpec.Add(DataTransactionMethod.GetStrValue(query));
            }
            nRet = strListDrugSpec.Count;
            return nRet;
        }
    }
}
