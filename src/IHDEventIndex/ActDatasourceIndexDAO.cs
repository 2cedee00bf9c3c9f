using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDEventIndex
{
    public class ActDatasourceIndexDAO : BaseDAO
    {
        /// <constructors>
        /// The main constructor for the class
        /// <param name="session">An NHibernate session for performing database CRUD 
        /// operations</param>
        /// </constructors>
        public ActDatasourceIndexDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 根据检查单号查询 活动源索引表
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public IList<ActDatasourceIndex> Load(string strHql)
        {
            // The empty list created here is always replaced by the query result.
            IList<ActDatasourceIndex> lstActDatasourceIndex = new List<ActDatasourceIndex>();
            IQuery iQue = session.CreateQuery(strHql);
            lstActDatasourceIndex = iQue.List<ActDatasourceIndex>();
            return lstActDatasourceIndex;
        }
    }
}
