/*
 * Runs a caller-supplied HQL query through the NHibernate session and returns its results typed as
 * InsurCodeDict entities.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 收费对照医保码字典数据访问类
    /// </summary>
    public class InsurCodeDictDAO : BaseDAO
    {
        public InsurCodeDictDAO(ISession session) : base(session) { }

        /// <summary>
        /// 按查询语句查询
        /// </summary>
        /// <param name="strQry">HQL查询语句</param>
        public IList<InsurCodeDict> Get(string strQry)
        {
            IQuery query = session.CreateQuery(strQry);
            return query.List<InsurCodeDict>();
        }
    }
}
