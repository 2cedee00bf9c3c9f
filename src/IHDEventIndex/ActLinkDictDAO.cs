/*
 * Loads every ActLinkDict row through the NHibernate session kept by BaseDAO. The rows come back
 * as a typed list, with no filter or ordering.
 */
using ModelMapping;
using NHibernate;
using System.Collections.Generic;

namespace DataDeal.IHDEventIndex
{
    public class ActLinkDictDAO : BaseDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActLinkDictDAO(ISession session)
            : base(session)
        {

        }

        public IList<ActLinkDict> Load()
        {
            IQuery query = session.CreateQuery("from ActLinkDict");
            IList<ActLinkDict> clsList = query.List<ActLinkDict>();
            return clsList;
        }

        
    }
}
