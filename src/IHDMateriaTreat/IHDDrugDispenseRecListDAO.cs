/*
 * Runs a caller-supplied HQL query on the session passed to BaseDAO and returns the untyped result
 * list.
 */
using System.Collections;
using NHibernate;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 药品发药记录DAO layer
    /// </summary>
    internal class IHDDrugDispenseRecListDAO : BaseDAO, IIHDDrugDispenseRecListDAO
    {
        public IHDDrugDispenseRecListDAO(ISession session)
            : base(session)
        {
        }
        
        /// <summary>
        /// 根据条件获取药品信息
        /// </summary>
        /// <param name="strHql">从发药列表获取药品的sql语句</param>
        /// <returns>成功or 失败</returns>
        public IList SearchDrugDispenseRec(string strHql)
        {
            // The query text is executed exactly as given, and this DAO adds no filtering.
            return this.session.CreateQuery(strHql).List();
        }
    }
}
