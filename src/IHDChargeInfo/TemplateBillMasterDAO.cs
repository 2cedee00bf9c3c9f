/*
 * Provides NHibernate persistence for TemplateBillMaster entities over a session supplied by the
 * caller. Each write call (save, update, or delete by entity or by query) flushes the session at
 * once. Its SQL therefore runs, and any database error is raised, inside that call rather than at
 * a later flush. Reads go either through session.Get by key or through an HQL string that the
 * caller builds.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;

using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 门诊医生工作站模版收费表
    /// </summary>
    public class TemplateBillMasterDAO : BaseDAO
    {
        public TemplateBillMasterDAO(ISession session)
            : base(session)
        {

        }
        /// <summary>
        /// 载入对象
        /// </summary>
        /// <param id="ID"></param>
        /// <returns></returns>
        public TemplateBillMaster Load(string id)
        {
            // session.Get returns null instead of throwing when no row has this key.
            TemplateBillMaster t = base.session.Get<TemplateBillMaster>(id);
            return t;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param entity="实体对象"></param>
        public TemplateBillMaster Save(TemplateBillMaster entity)
        {
            base.session.Save(entity);
            base.session.Flush();

            return entity;

        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param entity="实体对象"></param>
        public TemplateBillMaster Update(TemplateBillMaster entity)
        {
            base.session.Update(entity);
            base.session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param entity="实体对象"></param>
        public void Del(TemplateBillMaster entity)
        {
            base.session.Delete(entity);
            base.session.Flush();

        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param strQry="条件"></param>
        public int Del(string strQry)
        {
            int iRtn;
            // Runs the HQL query, deletes each object it returns, and gives back how many objects
            // were deleted.
            iRtn = base.session.Delete(strQry);

            base.session.Flush();

            return iRtn;
        }

        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param strQry="条件"></param>
        /// <returns>集合</returns>
        public IList<TemplateBillMaster> Get(string strQry)
        {
            IQuery query = base.session.CreateQuery(strQry);
            // The caller supplies the complete HQL text, and its results must be
            // TemplateBillMaster objects for the typed list to be built.
            return query.List<TemplateBillMaster>();
        }    

    }

}
