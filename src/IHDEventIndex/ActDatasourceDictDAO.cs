using System.Collections.Generic;
using System.Linq;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// Reads the whole activity data source dictionary with no filter.
    /// </summary>
    public class ActDatasourceDictDAO : BaseDAO
    {
        /// <constructors>
        /// The main constructor for the class
        /// <param name="session">An NHibernate session for performing database CRUD 
        /// operations</param>
        /// </constructors>
        public ActDatasourceDictDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 查询活动源数据字典类
        /// </summary>
        /// <returns></returns>
        public IList<ActDatasourceDict> Load()
        {
            // Every row is loaded on each call; nothing is cached here.
            IQuery iQue = session.CreateQuery("from ActDatasourceDict");
            IList<ActDatasourceDict> lstActDatasourceDict = iQue.List<ActDatasourceDict>();
            return lstActDatasourceDict;
        }
    }
}
