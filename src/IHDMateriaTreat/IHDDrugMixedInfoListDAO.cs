/*
 * Finds the drugs grouped with a given drug in the same order. It self-joins Orders on patient,
 * visit and order number and keeps rows whose sub-number differs from the given drug's row. It
 * returns distinct code and text pairs as object arrays.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 临时医嘱药品配伍信息DAO
    /// </summary>
    internal class IHDDrugMixedInfoListDAO : BaseDAO, IIHDDrugMixedInfoListDAO
    {
        public IHDDrugMixedInfoListDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>        
        /// 获取临时医嘱药品配伍信息        
        /// 方法描述:临时医嘱中与该药品同组(同一医嘱号)的其它药品        
        /// </summary>
        /// <param name="hqlCriteria">HQL语句条件        
        /// 格式:(key,HQL条件值)，其中key为HQL参数名，必须存在drugcode</param>
        /// <returns>每行为配伍药品的代码和医嘱内容</returns>
        public IList GetDrugMixedInfo(Dictionary<string, object> hqlCriteria)
        {
            // Only the given drug's side is filtered on RepeatIndicator being 0. DISTINCT merges
            // the same partner drug found across several visits or orders.
            IQuery q = session.CreateQuery("select distinct y.OrderCode,y.OrderText from Orders x,Orders y where x.Id.PatientId=y.Id.PatientId and x.Id.VisitId=y.Id.VisitId and x.Id.OrderNo=y.Id.OrderNo and x.Id.OrderSubNo<>y.Id.OrderSubNo and x.RepeatIndicator=0 and x.OrderCode=:drugcode");
            // A missing drugcode key makes the dictionary indexer throw KeyNotFoundException.
            q.SetString("drugcode", hqlCriteria["drugcode"].ToString());
            return q.List();
        }
    }
}
