/*
 * Reads anaesthesia dictionary entries through the NHibernate session given to the constructor.
 * Load runs a caller-built HQL projection and refills the caller's list with one IHDAnaesthesia
 * per returned row.
 */
using System.Collections;
using NHibernate;
using NHibernate.Cfg;

using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    public class AnaesthesiaDictDAO : BaseDAO,IAnaesthesiaDict<AnaesthesiaDict>
    {
        public AnaesthesiaDictDAO(ISession session)
            : base(session)
        { }

        #region 实现接口IAnaesthesiaDict的方法
        /// <summary>
        /// 返回读取对象列表
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListAnaesthesia"></param>
        public int Load(string strHql, ref IHDAnaesthesiaList clsListAnaesthesia)
        {

            int nRet = 0;
            // The query runs before the list is cleared, so a query that throws leaves the
            // caller's list unchanged.
            IList results = this.session.CreateQuery(@strHql).List();

            clsListAnaesthesia.Clear();
            if (results == null)
                return nRet;

            IHDAnaesthesia clsAnaesthesia;

            // Each row must be an IList with at least four columns, in the order serial number,
            // name, code, input code; an element that is not an IList throws on the cast.
            foreach (IList result in results)
            {
                clsAnaesthesia = new IHDAnaesthesia();

                clsAnaesthesia.nSerialNO = DataTransactionMethod.GetIntValue(result[0]);
                clsAnaesthesia.strAnaesthesiaName = DataTransactionMethod.GetStrValue(result[1]);
                clsAnaesthesia.chAnaesthesiaCode = DataTransactionMethod.GetCharValue(result[2]);
                clsAnaesthesia.strInputCode = DataTransactionMethod.GetStrValue(result[3]);


                clsListAnaesthesia.Add(clsAnaesthesia);
            }

            nRet = clsListAnaesthesia.Count;

            return nRet;
        }
        #endregion
    }
}
