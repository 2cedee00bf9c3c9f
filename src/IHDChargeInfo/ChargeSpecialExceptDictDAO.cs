/*
 * Thin NHibernate data access for ChargeSpecialExceptDict rows over a session supplied by the
 * caller: load by composite key, save, update, delete by entity or by HQL, and query by HQL. Each
 * write flushes immediately, so its SQL runs inside the call and database errors surface there
 * rather than at a later flush or commit.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 收费医保特殊项目不匹配字典数据库访问类
    /// </summary>
    public class ChargeSpecialExceptDictDAO : BaseDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">NHibernate数据库操作上下文</param>
        public ChargeSpecialExceptDictDAO(ISession session) : base(session)
        {
            
        }

        /// <summary>
        /// 从数据获取对象
        /// </summary>
        /// <param name="id">特殊收费不匹配复合主键</param>
        /// <returns>对象对应的特殊收费不匹配字典信息</returns>
        public ChargeSpecialExceptDict Load(ChargeSpecialExceptDictId id)
        {
            // ISession.Get returns null when no row has this composite key, so callers must check
            // the result.
            ChargeSpecialExceptDict chargeSpecialExceptDictEntity = session.Get<ChargeSpecialExceptDict>(id);
            return chargeSpecialExceptDictEntity;
        }

        /// <summary>
        /// 保存特殊收费不匹配字典信息
        /// </summary>
        /// <param name="entity">特殊收费不匹配字典信息</param>
        /// <returns>特殊收费不匹配字典信息</returns>
        public ChargeSpecialExceptDict Save(ChargeSpecialExceptDict entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新特殊收费不匹配字典信息
        /// </summary>
        /// <param name="entity">特殊收费不匹配字典信息</param>
        /// <returns>特殊收费不匹配字典信息</returns>
        public ChargeSpecialExceptDict Update(ChargeSpecialExceptDict entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除特殊收费不匹配字典信息
        /// </summary>
        /// <param name="entity">特殊收费不匹配字典信息</param>
        public void Del(ChargeSpecialExceptDict entity)
        {
            session.Delete(entity);
            session.Flush();            
        }

        /// <summary>
        /// 删除特殊收费不匹配字典信息
        /// </summary>
        /// <param name="strQry">删除条件</param>
        /// <returns>特殊收费不匹配字典信息删除记录数</returns>
        public int Del(String strQry)
        {
            // This overload runs the HQL query, deletes each entity it returns and gives back how
            // many were deleted.
            int nRecordNum =session.Delete(strQry);
            session.Flush();
            return nRecordNum;
        }

        /// <summary>
        /// 查询特殊收费不匹配字典信息
        /// </summary>
        /// <param name="strQry">执行查询条件</param>
        /// <returns>特殊收费不匹配字典信息列表，查询失败抛出异常</returns>
        public IList<ChargeSpecialExceptDict> Get(String strQry)
        {
            // strQry is HQL over mapped entity names, not table names; results are typed as
            // ChargeSpecialExceptDict.
            IQuery Query = session.CreateQuery(strQry);
            return Query.List<ChargeSpecialExceptDict>();
        }

    }
}
