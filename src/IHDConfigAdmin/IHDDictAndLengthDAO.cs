/*
 * Runs native SQL through the session. Load maps three-column rows into IHDDict items, GetDictInfo
 * copies each row into an object array as wide as the query returns, and ExcuteSQL runs a
 * data-changing statement. Both readers replace the caller's container on every call.
 */
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;
using NHibernate.Linq;
using System.Collections;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDDictAndLengthDAO : BaseDAO
    {
        public IHDDictAndLengthDAO(ISession session) : base(session) {}
        public int Load(string strHql, ref IHDDictAndLength clsDictAndLength)
        {
            int nRet = 0;
            IList ilist =session.CreateSQLQuery(strHql).List();
            clsDictAndLength = new IHDDictAndLength();
            string strItemName;
            string strItemCode;
            string strInputCode;
            IHDDict cls;
            foreach (IList query in ilist)
            {
                // Columns are read as item name, code and input code. The as-casts yield null for
                // any column that is not a string, such as a numeric code.
                strItemName = query[0] as string;
                strItemCode = query[1] as string;
                strInputCode = query[2] as string;
                cls = new IHDDict();
                cls.strItemName = strItemName;
                cls.strItemCode = strItemCode;
                cls.strInputCode = strInputCode;
                clsDictAndLength.clsListDict.Add(cls);
            }
            nRet = clsDictAndLength.clsListDict.Count;
            return nRet;
        }

        public int GetDictInfo(string strHql, ref DictInfoList clsListDictInfo)
        {
            int nRet = 0;
            IList ilist = session.CreateSQLQuery(strHql).List();
            clsListDictInfo = new DictInfoList();
            object[] item;
            foreach (IList query in ilist)
            {
                // Null rows are skipped. Each other row becomes an array with one slot per column,
                // so a five-column row gives object[5]. An index read that throws leaves its slot
                // null.
                if (query == null) continue;
                item = new object[query.Count];
                for (int i = 0; i < query.Count; i++)
                {
                    try
                    {
                        item[i] = query[i];
                    }
                    catch 
                    {
                        continue ;
                    }
                }
                clsListDictInfo.Add(item);

            }
            nRet = clsListDictInfo.Count;
            return nRet;
        }
        public int ExcuteSQL(string strSQL)
        {
            // Returns the affected-row count that ExecuteUpdate reports.
            int nRet = session.CreateSQLQuery(strSQL).
                ExecuteUpdate();
            return nRet;
        }
    }
}
