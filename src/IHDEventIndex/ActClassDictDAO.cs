/*
 * Reads the whole classification dictionary table as mapped entities.
 */
using System.Collections.Generic;
using System.Linq; 
using NHibernate;
using NHibernate.Criterion;
using ModelMapping;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 分类字典数据访问对象
    /// </summary>
    public class ActClassDictDAO : BaseDAO
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="session"></param>
        public ActClassDictDAO(ISession session) : base(session) { }
        /// <summary>
        /// 读取分类字典记录
        /// </summary>
        /// <returns></returns>
        public IList<ActClassDict> Load()
        {
            // The HQL has no where clause, so every ActClassDict row is loaded on each call; an
            // empty table gives an empty list.
            IQuery iQuery = session.CreateQuery("from ActClassDict");
            IList<ActClassDict> listChargeItemUsage = iQuery.List<ActClassDict>();
            return listChargeItemUsage;
        }
    }
}
