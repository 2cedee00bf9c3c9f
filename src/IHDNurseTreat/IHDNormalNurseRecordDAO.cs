using NHibernate;
using System.Collections;

using EMRS.DataModel;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 操作IHDEnumTextClass.PaGes特殊病人护理记录单或IHDEnumTextClass.StdPaGes普通病人护理记录单的操作类
    /// </summary>
    public class IHDNormalNurseRecordDAO : BaseDAO, IIHDNormalNurseRecordDAO<IHDNormalNurseRecord>
    {
        #region IIHDNormalNurseRecordDAO 成员

        /// <summary>
        /// 通过构造函数给接口或抽象类起一个名字
        /// </summary>
        /// <param name="session"></param>
        public IHDNormalNurseRecordDAO(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 实现save方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IHDNormalNurseRecord Save(IHDNormalNurseRecord entity)
        {
            // Flushing right after Save sends the insert now instead of at a later flush or
            // commit.
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 实现update方法
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Update(string strHQL)
        {
            IQuery query = session.CreateQuery(strHQL);
            // This is HQL run as a bulk statement straight against the database, bypassing the
            // session cache; it returns the number of rows affected.
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 实现delete方法
        /// </summary>
        /// <param name="strHQL"></param>
        /// <returns></returns>
        public int Delete(string strHQL)
        {
            // The HQL text decides whether rows are updated or deleted; both run through
            // ExecuteUpdate.
            return Update(strHQL);
        }

        /// <summary>
        /// 实现load方法
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public IList Load(string strHql)
        {
            
            // Despite the parameter name, this is native SQL; multi-column rows come back as
            // object arrays.
            return session.CreateSQLQuery(strHql).List();
        }

        #endregion
    }
}
