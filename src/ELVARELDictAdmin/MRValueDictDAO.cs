/*
 * Turns caller HQL rows into IHDMRValue objects, each row being an IList of serial number, code,
 * name and input code. Returns how many were added.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Linq;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;

namespace DataDeal.ELVARELDictAdmin
{
    public class MrValueDictDAO : BaseDAO, IMrValueDict<MrValueDict>
    {
        public MrValueDictDAO(ISession session) : base(session) { }

        public int Load(string strHql, ref IHDMRValueList clsListMRValue)
        {
            int nRet = 0;
            IList ilist = session.CreateQuery(strHql).List();
            // Clearing first means a null result gives an empty list and a return of 0.
            clsListMRValue.Clear();
            if (ilist == null) return nRet;
            IHDMRValue cls;
            foreach (IList query in ilist)
            {
                cls = new IHDMRValue();
                cls.nSerialNO = DataTransactionMethod.GetIntValue(query[0]);
                // Only this column is reduced to a char, through GetCharValue.
                cls.chMRValueCode = DataTransactionMethod.GetCharValue(query[1]);
                cls.strMrValueName = DataTransactionMethod.GetStrValue(query[2]);
                cls.strInputCode = DataTransactionMethod.GetStrValue(query[3]);
                clsListMRValue.Add(cls);
            }
            nRet = clsListMRValue.Count;
            return nRet;
        }
    }
}
