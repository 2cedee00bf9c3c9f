/*
 * Persists DeliverRankItems through the NHibernate session. Delete and Merge flush right away, so
 * their SQL is sent within the call. GetDeliverRankItem runs caller HQL and returns the matching
 * entities, or null when nothing matches.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using System.Collections;
using System.Data;
using EMRS.DataModel;
using System.Linq;

namespace DataDeal.IHDRank
{
    public class DeliverRankItemsDAO : BaseDAO
    {
        public DeliverRankItemsDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>
        /// 删除排序项
        /// </summary>
        /// <param name="entity">排序项实体</param>
        public void Delete(DeliverRankItems entity)
        {
            session.Delete(entity);

            // Flush sends the DELETE now; whether it is committed still depends on the caller's
            // transaction.
            session.Flush();
        }

        /// <summary>
        /// 更新排序项
        /// </summary>
        /// <param name="item"></param>
        public void Merge(DeliverRankItems item)
        {
            // Merge copies the item's state onto the session's persistent instance; the object
            // passed in does not itself become attached.
            session.Merge(item);

            session.Flush();

        }

        public List<ModelMapping.DeliverRankItems> GetDeliverRankItem(string strHql)
        {
            IList lstDeliverRankItems=session.CreateQuery(strHql).List();

            List<ModelMapping.DeliverRankItems> clsDeliverRankItems = lstDeliverRankItems.Cast<ModelMapping.DeliverRankItems>().ToList();
            // An empty result returns null rather than an empty list, so callers must check for
            // null.
            if (clsDeliverRankItems != null && clsDeliverRankItems.Count > 0)
            {
                return clsDeliverRankItems;
            }
            else
                return null;

        }

    }
}
