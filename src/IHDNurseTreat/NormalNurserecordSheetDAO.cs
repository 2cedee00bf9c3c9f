/*
 * Wraps an NHibernate session for nurse record sheet entities. Save and Merge write one entity,
 * Update and Delete run HQL text supplied by the caller, Load returns a typed HQL result list, and
 * UniqueData reads a single value through a native SQL query. Save, Merge and Delete flush the
 * session before returning, so their changes reach the database within the call. Update runs as a
 * bulk HQL statement through ExecuteUpdate.
 */
using ModelMapping;
using System.Collections.Generic;
using NHibernate;

namespace DataDeal.IHDNurseTreat
{
    public class NormalNurserecordSheetDAO : BaseDAO, INormalNurserecordSheetDAO<ModelMapping.NormalNurserecordSheet>
    {
        public NormalNurserecordSheetDAO(ISession session)
            : base(session)
        { }

        #region 保存或修改实体

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体</returns>
        public ModelMapping.NormalNurserecordSheet Save(ModelMapping.NormalNurserecordSheet entity)
        {
            this.session.Save(entity);
            this.session.Flush();
            return entity;
        }

        /// <summary>
        /// 保存或修改实体
        /// </summary>
        /// <param name="entity">实体</param>
        public void Merge(ModelMapping.NormalNurserecordSheet entity)
        {
            this.session.Merge(entity);
            this.session.Flush();
        }

        #endregion

        #region 更新
        /// <summary>
        /// 执行更新HQL语句
        /// </summary>
        /// <param name="strHQL">HQL语句</param>
        /// <returns>影响行数</returns>
        public int Update(string strHQL)
        {
            IQuery q = this.session.CreateQuery(strHQL);
            return q.ExecuteUpdate();
        }
        #endregion

        #region 删除
        /// <summary>
        /// 执行删除HQL语句
        /// </summary>
        /// <param name="strHQL">HQL语句</param>
        /// <returns>删除的实体数</returns>
        public int Delete(string strHQL)
        {
            // ISession.Delete with a query string loads each matching object and deletes it,
            // returning how many objects were deleted.
            int c = this.session.Delete(strHQL);
            this.session.Flush();
            return c;
        }
        #endregion


        #region 加载
        /// <summary>
        /// 加载HQL语句
        /// </summary>
        /// <param name="strHSql">HQL语句</param>
        /// <returns>实体集合</returns>
        public IList<T> Load<T>(string strHSql)
        {
            return this.session.CreateQuery(strHSql).List<T>();
        }
        #endregion

        #region 获取唯一结果
        /// <summary>
        /// 获取唯一结果
        /// </summary>
        public double UniqueData(string strHql)
        {
            // The text runs as native SQL, not HQL, so it must name tables and columns rather than
            // mapped entities; TakeUniqueResultTransfer converts the raw scalar to double.
            object objResult = this.session.CreateSQLQuery(strHql).UniqueResult();
            return DataTransactionMethod.TakeUniqueResultTransfer<double>(objResult);
        }
        #endregion
    }
}
