/*
 * Runs an HQL string and returns the untyped result list as it is; rows are entities, scalars or
 * object arrays, depending on the select clause.
 */
using System.Collections;

using NHibernate;


namespace DataDeal.IHDADT
{
    public class IHDPreDischargePatListDAO : BaseDAO
    {
        public IHDPreDischargePatListDAO(ISession session) : base(session) { }

        /// <summary>
        /// 按HQL查询科室预出院病人清单
        /// </summary>
        public IList Load(string strHql)
        {
            IList lst = session.CreateQuery(strHql).List();
            return lst;
        }
    }
}
