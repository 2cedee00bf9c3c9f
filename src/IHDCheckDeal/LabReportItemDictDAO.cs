/*
 * Wraps an NHibernate session for LabReportItemDict entities. It supports lookup by key, saving,
 * updating and deleting single entities, bulk deletion by query, and HQL listing. Every write
 * flushes the session at once, so changes are sent to the database before the method returns.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 报告项目字典数据访问对象类
    /// </summary>
    public class LabReportItemDictDAO : BaseDAO
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="session"></param>
        public LabReportItemDictDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>
        /// 查询一个指定编码的报告项目信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LabReportItemDict Load(string id)
        {
            // ISession.Get returns null when no row has this key, so callers must check for null.
            LabReportItemDict entity = (LabReportItemDict)this.session.Get(typeof(LabReportItemDict), id);
            return entity;
        }

        /// <summary>
        /// 保存一个报告项目信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public LabReportItemDict Save(LabReportItemDict entity)
        {
            this.session.Save(entity);
            this.session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新一个报告项目信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public LabReportItemDict Update(LabReportItemDict entity)
        {
            this.session.Update(entity);
            this.session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除一个报告项目信息
        /// </summary>
        /// <param name="entity"></param>
        public void Del(LabReportItemDict entity)
        {
            session.Delete(entity);
            this.session.Flush();
        }

        /// <summary>
        /// Deletes every object the given query selects and returns how many were deleted, flushing
        /// straight away like the other writes.
        /// </summary>
        public int Del(string strQry)
        {
            int o = session.Delete(strQry);
            this.session.Flush();
            return o;
        }

        public IList<LabReportItemDict> Get(string strQry)
        {
            // Runs the HQL text as given and returns the matching entities; when nothing matches,
            // the list is empty.
            IQuery query = this.session.CreateQuery(strQry);
            return query.List<LabReportItemDict>();
        }
    }
}
