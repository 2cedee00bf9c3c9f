/*
 * Runs a caller-built query string through the NHibernate session and returns the raw rows. It is
 * this DAO's implementation of the medical QC message list contract.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;

namespace DataDeal.LANNEVELCaseHistory
{
    public class LANNEVELMedicalQCMSGExpListDAO : BaseDAO, IIHDMedicalQCMSGExpListDAO<LANNEVELMedicalQCMSGExpList>
    {
        public LANNEVELMedicalQCMSGExpListDAO(ISession session)
            : base(session)
        {
        }

        #region IIHDMedicalQCMSGExpListDAO<LANNEVELMedicalQCMSGExpList> Members

        /// <summary>
        /// 加载数据
        /// </summary>
        public IList Load(string strHql)
        {
            // CreateSQLQuery runs strHql as native SQL, not HQL, so the untyped list holds one
            // entry per result row.
            return session.CreateSQLQuery(strHql).List();
        }

        #endregion
    }
}
