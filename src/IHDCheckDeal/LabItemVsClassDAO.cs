/*
 * Reads and writes LabItemVsClass rows through a caller-supplied NHibernate session, keyed by a
 * plain string ID. Save, update and delete flush at once so each change reaches the database
 * inside the call. Bulk delete and listing take complete HQL query text from the caller.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
using System.Collections;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// T10IHD_LAB_ITEM_VS_CLASS实体的Dao类
    /// </summary>
    public class LabItemVsClassDAO : BaseDAO
    {
        public LabItemVsClassDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 按ID查找实体
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <returns>返回实体</returns>
        public ModelMapping.LabItemVsClass Load(string id)
        {
            // Get returns null when no row has this ID.
            ModelMapping.LabItemVsClass entity = session.Get<ModelMapping.LabItemVsClass>(id);
            return entity;
        }
        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回保存实体</returns>       
        public ModelMapping.LabItemVsClass Save(ModelMapping.LabItemVsClass entity)
        {
            // Save then Flush issues the insert immediately, so constraint errors are raised from
            // this method rather than later.
            session.Save(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回更新实体</returns>   
        public ModelMapping.LabItemVsClass Update(ModelMapping.LabItemVsClass entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity">实体</param>
        public void Del(ModelMapping.LabItemVsClass entity)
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
            // NHibernate deletes each object matched by the HQL query one by one and returns how
            // many were removed.
            int iRet = session.Delete(strQry);
            session.Flush();
            return iRet;
        }
        /// <summary>
        /// 根据条件获取实体集合
        /// </summary>
        /// <param name="strQry">查询条件</param>
        /// <returns>返回实体集合</returns>
        public IList<ModelMapping.LabItemVsClass> Get(string strQry)
        {
            // The HQL must select LabItemVsClass entities, because the results are listed as that
            // type.
            IQuery q = session.CreateQuery(strQry);
            return q.List<ModelMapping.LabItemVsClass>();
        }
    }
}
