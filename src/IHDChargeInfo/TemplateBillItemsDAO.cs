/*
 * Reads and writes TemplateBillItems rows through an NHibernate session that the caller passes in
 * and BaseDAO holds. Records are found by their composite TemplateBillItemsId key or by a
 * caller-written HQL query. Each write flushes the session before returning, so the SQL runs at
 * the call instead of when the session closes. Transactions and the session's lifetime stay with
 * the caller.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;


namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// TemplateBillItems实体的Dao类
    /// </summary>
    public class TemplateBillItemsDAO : BaseDAO
    {
        public TemplateBillItemsDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 按ID查找实体
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns>返回实体</returns>
        public ModelMapping.TemplateBillItems Load(ModelMapping.TemplateBillItemsId id)
        {
            // Get returns null rather than throwing when no row has this key, so callers must
            // check the result.
            ModelMapping.TemplateBillItems entity = session.Get<ModelMapping.TemplateBillItems>(id);
            return entity;
        }
        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回保存实体</returns>       
        public ModelMapping.TemplateBillItems Save(ModelMapping.TemplateBillItems entity)
        {
            session.Save(entity);
            // Flushing here sends the insert at once, so database errors surface inside this call.
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回更新实体</returns>   
        public ModelMapping.TemplateBillItems Update(ModelMapping.TemplateBillItems entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity">实体</param>
        public void Del(ModelMapping.TemplateBillItems entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        /// <summary>
         /// 根据条件删除实体
         /// </summary>
         /// <param name="strQry">查询条件</param>
         /// <returns>返回影响行数</returns>   
        public int Del(string strQry)
        {
            // The string is an HQL query: NHibernate loads every matching object, deletes each one
            // and returns how many it deleted.
            int iRet = session.Delete(strQry);
            session.Flush();
            return iRet;
        }
        /// <summary>
        /// 根据条件获取实体集合
        /// </summary>
        /// <param name="strQry">查询条件</param>
        /// <returns>返回实体集合</returns>
        public IList<ModelMapping.TemplateBillItems> Get(string strQry)
        {
            IQuery q = session.CreateQuery(strQry);
            return q.List<ModelMapping.TemplateBillItems>();
        }
    }

}
