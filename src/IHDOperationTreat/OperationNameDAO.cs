/*
 * Runs caller-built HQL through the inherited session to read an operation with its scale, load
 * them into an IHDOperationNamePerformed, or delete whatever the query selects.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    public class OperationNameDAO:BaseDAO, IOperationNameDAO
    {
        public OperationNameDAO(NHibernate.ISession session) : base(session) { }

        /// <summary>
        /// Each row overwrites both ref strings, so with several rows the last one wins; returns 1
        /// if any row came back, otherwise 0 with the refs unchanged.
        /// </summary>
        public int GetOperationAndScale(string strHql, ref string strOperation, ref string strOperationScale)
        {
            int nReturn = 0;
            System.Collections.IList list = session.CreateQuery(strHql).List();
            foreach( object[] obj in list)                                             
            {
                strOperation = DataTransactionMethod.GetStrValue(obj[0]);              
                strOperationScale = DataTransactionMethod.GetStrValue(obj[1]);         
                nReturn = 1;                                                           
            }
            return nReturn;
        }

        /// <summary>
        /// ISession.Delete(string) deletes the entities the HQL selects and returns how many; Flush
        /// sends the deletes to the database at once.
        /// </summary>
        public int DeleteOperationName(string strHql)
        {
            int nReturn = 0;
            nReturn = session.Delete(strHql);
            session.Flush();
            return nReturn;
        }

        /// <summary>
        /// Same last-row-wins rule as GetOperationAndScale, but through typed OperationName
        /// entities; only operation and scale are copied.
        /// </summary>
        public int GetOperationInfo(string strHql, ref EMRS.DataModel.IHDOperationNamePerformed clsOperationInfo)
        {
            int nReturn = 0;
            IQuery q = session.CreateQuery(strHql);
            IList<OperationName> list = q.List<OperationName>();
            foreach (OperationName clsModel in list)
            {
                clsOperationInfo.strOperation = clsModel.Operation;
                clsOperationInfo.strOperationScale = clsModel.OperationScale;
                nReturn = 1;
            }
            return nReturn;
        }
    }
}
