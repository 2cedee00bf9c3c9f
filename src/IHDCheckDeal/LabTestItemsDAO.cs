/*
 * Gives create, read, update and delete access to LabTestItems through the BaseDAO session.
 * Entities can be loaded by composite key, saved, updated, deleted by entity or by HQL, and listed
 * by HQL. Each write is followed by Flush, so its SQL is sent before the method returns.
 */
using System.Collections;
using NHibernate;
using NHibernate.Criterion;

using ModelMapping;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验项目相关类
    /// </summary>
    public class LabTestItemsDAO:BaseDAO
    {
        public LabTestItemsDAO(ISession session)
            : base(session)
        {
        }
        /// <summary>
        /// 检验项目初始化
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LabTestItems Load(LabTestItemsId id)
        {
            // Get returns null when no row has this key, rather than a proxy.
            LabTestItems pLabTestItems = session.Get<LabTestItems>(id);
            return pLabTestItems;
        }
        /// <summary>
        /// 检验项目信息保存
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public LabTestItems Save(LabTestItems entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 检验项目信息更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public LabTestItems Update(LabTestItems entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 删除检验项目信息
        /// </summary>
        /// <param name="entity"></param>
        public void Del(LabTestItems entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        /// <summary>
        /// 删除检验项目信息
        /// </summary>
        /// <param name="strQry"></param>
        public int Del(string strQry)
        {
            // ISession.Delete with a query string loads every matching entity and deletes each
            // one, returning how many were deleted; Flush then sends the deletes.
            int nRet = session.Delete(strQry);
            session.Flush();
            return nRet;
        }
        /// <summary>
        /// 获得检验项目信息
        /// </summary>
        /// <param name="strQry"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<LabTestItems> Get(string strQry)
        {
            IQuery theQuery = session.CreateQuery(strQry);
            // The HQL must select LabTestItems entities, or building the typed list fails.
            return theQuery.List<LabTestItems>();
        }
    }
}
