/*
 * Loads every ActDict row through an unfiltered HQL query on the shared session. The typed list
 * NHibernate produces is returned as is, with no ordering applied.
 */
using System.Collections.Generic;
using ModelMapping;
using System.Web.Security;
using NHibernate;

namespace DataDeal.IHDEventIndex
{
    public class ActDictDAO : BaseDAO
    {
        public ActDictDAO(ISession session)
            : base(session)
        { 
                        
        }

        /// <summary>
        /// 获取项目名称字典信息。
        /// </summary>
        /// <returns>项目名称字典信息集</returns>
        public IList<ActDict> Load()
        {
            IQuery query = session.CreateQuery("from ActDict");

            IList<ActDict> list = query.List<ActDict>();

            return list;

        }
    }
}
