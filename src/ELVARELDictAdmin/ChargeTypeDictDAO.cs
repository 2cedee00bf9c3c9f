/*
 * Runs caller-supplied HQL or native SQL through the NHibernate session inherited from BaseDAO and
 * copies the results into the caller's ref arguments. Each method returns an int status or count.
 * The list Load reads each row as a positional projection. The scalar methods take a single
 * UniqueResult and convert it through DataTransactionMethod.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Linq;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;

namespace DataDeal.ELVARELDictAdmin
{
    public class ChargeTypeDictDAO : BaseDAO, IChargeTypeDict<ChargeTypeDict>
    {
        public ChargeTypeDictDAO(ISession session) : base(session){}
        #region IChargeTypeDict 成员

        /// <summary>
        /// Each row must be an IList of serial number, code, name and price indicator, in that
        /// order. The list is cleared before the null check, so a null result leaves it empty and
        /// returns 0.
        /// </summary>
        public int Load(string strHql, ref IHDChargeTypeList clsListChargeType)
        {
            int nRet = 0;
            IList ilist = session.CreateQuery(strHql).List();
            clsListChargeType.Clear();
            if (ilist == null) return nRet;
            IHDChargeType cls;
            foreach (IList query in ilist)
            {
                cls = new IHDChargeType();
                cls.nSerialNo = DataTransactionMethod.GetIntValue(query[0]);
                cls.strChargeTypeCode = DataTransactionMethod.GetStrValue(query[1]);
                cls.strChargeTypeName = DataTransactionMethod.GetStrValue(query[2]);
                cls.nChargePriceIndicator = DataTransactionMethod.GetIntValue(query[3]);
                clsListChargeType.Add(cls);
            }
            nRet = clsListChargeType.Count;
            return nRet;
        }

        /// <summary>
        /// Runs native SQL and converts the scalar as a double, then truncates it to int. Returns 1
        /// whether or not a value came back.
        /// </summary>
        public int FetchVisitNo(string strHql, ref int nVisitNo)
        {
            int nRet = 1;
            object query = (session.CreateSQLQuery(strHql)).UniqueResult();
            nVisitNo = (int)DataTransactionMethod.
                TakeUniqueResultTransfer<double>(query);
            return nRet;
        }

        public int GetChargeTypeByName(string strHql, ref int nChargeType)
        {
            int nRet = 1;
            object query = (session.CreateQuery(strHql)).UniqueResult();
            // When no row matches, this returns 0 and nChargeType is left unchanged.
            if (query == null) return 0;
            // The decimal result is cast to int, so a stored 3.0 yields 3.
            nChargeType = (int)DataTransactionMethod.
                TakeUniqueResultTransfer<decimal>(query);
            return nRet;
        }

        public int Load(string strHql, ref char chCheckDrug)
        {
            int nRet = 0;
            string res;
            object query = (session.CreateQuery(strHql)).UniqueResult();
            res = DataTransactionMethod.TakeUniqueResultTransfer<string>(query);
            // Returns 1 only when the query gives a non-null string. The character GetCharValue
            // derives from that string is then stored in chCheckDrug.
            if (res == null) return nRet;
            chCheckDrug = (char)DataTransactionMethod.GetCharValue(res);
            nRet = 1;
            return nRet;
        }
        #endregion
    }
}
