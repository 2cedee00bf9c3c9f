/*
 * Data access for department drug proportion queries. The single method runs the caller's HQL on
 * the shared session and returns the raw rows without mapping.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;
using NHibernate;
using NHibernate.Transform;

namespace DataDeal.IHDMateriaTreat
{
    internal class QuDeptDrugDAO : BaseDAO, IQuDeptDrugDAO
    {
        #region Constructor
        public QuDeptDrugDAO(ISession session)
            : base(session)
        {
        }
        #endregion

        #region IQuDeptDrugDAO Members

        /// <summary>
        /// The query text is run as given, so any filter values must already be escaped or embedded
        /// by the caller.
        /// </summary>
        public System.Collections.IList SearchDeptDrugProportion(string strHql)
        {
            IQuery query = session.CreateQuery(strHql);
            return query.List();
        }
        #endregion

    }
}
