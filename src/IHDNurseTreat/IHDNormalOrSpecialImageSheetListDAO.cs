/*
 * Provides NHibernate data access for temperature sheet lists. Save inserts the entity, Update and
 * Delete run a bulk HQL statement and return the affected row count, and Load runs a native SQL
 * query and returns raw rows.
 */
using System.Collections;

using NHibernate;

using EMRS.DataModel;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 普通病人(IHDEnumImageSheetClass.Normal)或特殊病人(IHDEnumImageSheetClass.Special)体温单操作的DAO
    /// </summary>
    public class IHDNormalOrSpecialImageSheetListDAO : BaseDAO, IIHDNormalOrSpecialImageSheetListDAO<IHDNormalOrSpecialImageSheetList>
    {
        #region IIHDNormalOrSpecialImageSheetListDAO 成员

        /// <summary>
        /// 通过构造函数给接口或抽象类起一个名字
        /// </summary>
        /// <param name="session"></param>
        public IHDNormalOrSpecialImageSheetListDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// save方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IHDNormalOrSpecialImageSheetList Save(IHDNormalOrSpecialImageSheetList entity)
        {
            session.Save(entity);
            // Flushing sends the insert at once, so database errors surface inside Save rather
            // than later.
            session.Flush();
            return entity;
        }

        /// <summary>
        ///  update方法
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// delete方法
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Delete(string strHQL)
        {
            // ExecuteUpdate runs any bulk HQL statement, so a delete statement passed here works
            // the same way.
            return Update(strHQL);
        }

        /// <summary>        
        /// load方法
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public IList Load(string strHql)
        {
            // Without an entity mapping, each row comes back as an object array, or as a bare
            // value when only one column is selected.
            return session.CreateSQLQuery(strHql).List();            
        }

        #endregion
    }
}
