/*
 * Executes the HQL it is given and maps each row into an IHDSex appended to the cleared caller
 * list. It returns the resulting list count, which is 0 when the query yields null.
 */
using System.Collections.Generic;

using NHibernate;
using ModelMapping;
using EMRS.DataModel;
using System.Collections;

namespace DataDeal.ELVARELDictAdmin
{
    public class SexDictDAO : BaseDAO, ISexDict<SexDict>
    {
        public SexDictDAO(ISession session) : base(session) { }

        public int Load(string strHql, ref IHDSexList clsListSex)
        {
            int nRecordCount = 0;

            IList iList = session.CreateQuery(strHql).List();
            clsListSex.Clear();
            if (iList == null)
                return nRecordCount;

            // Columns are read by position as serial number, sex code, sex name and input code; a
            // query selecting another order would fill the wrong fields.
            foreach (IList ilTemp in iList)
            {
                IHDSex clsSex = new IHDSex();
                clsSex.nSerialNo = DataTransactionMethod.GetIntValue(ilTemp[0]);
                clsSex.strSexCode = DataTransactionMethod.GetStrValue(ilTemp[1]);
                clsSex.strSexName = DataTransactionMethod.GetStrValue(ilTemp[2]);
                clsSex.strInputCode = DataTransactionMethod.GetStrValue(ilTemp[3]);
                clsListSex.Add(clsSex);
            }
            nRecordCount = clsListSex.Count;

            return nRecordCount;
        }
    }
}
