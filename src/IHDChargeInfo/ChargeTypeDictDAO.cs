/*
 * Wraps an NHibernate session for ChargeTypeDict records, supporting load by key, save, update,
 * delete by entity or by query string, and listing by query string. Every write method calls Flush
 * before returning, so the change reaches the database at once. Reads do not flush. All methods
 * share the session that the base class receives from the constructor.
 */
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 收费类别字典数据访问类
    /// </summary>
    public class ChargeTypeDictDAO : BaseDAO
    {
        public ChargeTypeDictDAO(ISession session) : base(session) { }

        /// <summary>
        /// 按主键加载记录
        /// </summary>
        /// <param name="id"></param>
        public ChargeTypeDict Load(string id)
        {
            // NHibernate's Get returns null when no row has this key, so callers must handle a
            // null result.
            ChargeTypeDict entity = session.Get<ChargeTypeDict>(id);
            return entity;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="entity"></param>
        public ChargeTypeDict Save(ChargeTypeDict entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 按实体对象更新
        /// </summary>
        /// <param name="entity"></param>
        public ChargeTypeDict Update(ChargeTypeDict entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 按实体对象删除
        /// </summary>
        /// <param name="entity"></param>
        public void Del(ChargeTypeDict entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 按查询语句删除
        /// </summary>
        /// <param name="strQry"></param>
        public int Del(string strQry)
        {
            // This overload takes an HQL query string and returns the number of objects it
            // deleted. The flush that follows pushes those deletes to the database.
            int iresult = session.Delete(strQry);
            session.Flush();
            return iresult;
        }

        /// <summary>
        /// 按查询语句查询
        /// </summary>
        /// <param name="strQry"></param>
        public IList<ChargeTypeDict> Get(string strQry)
        {
            // The string runs as HQL exactly as given, so any values inside it must already be
            // escaped by the caller.
            IQuery query = session.CreateQuery(strQry);
            return query.List<ChargeTypeDict>();
        }
    }
}
