/*
 * Data access for user serial number rows and for fetching new session numbers through raw
 * queries. Save, Update and the entity form of Del each flush the session at once, so the write
 * reaches the database before the call returns. Loading, counting and deleting by criteria are not
 * supported and throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;

using DataDeal;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 获取生成新的会话ID类
    /// </summary>
    public class UserSerialNumberDAO : BaseDAO, IUserSerialNumberDAO, IDAO<UserSerialNumber>
    {
        #region IDAO<UserSerialNumber>

        public UserSerialNumberDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 不支持,将抛出异常
        /// </summary>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 不支持,将抛出异常 
        /// </summary>
        public IList<UserSerialNumber> Load(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IUserSerialNumberDAO 成员

        /// <summary>
        /// 生成新的会话ID并返回
        /// strSQL为创建的SQL语句
        /// </summary>
        public long FetchNewSessionId(string strSQL)
        {
            //获取NEW_SESSION_NO返回结果
            object objNewSessionNo = session.CreateSQLQuery(strSQL).UniqueResult();
            // strSQL runs as native SQL, and its single result is converted to long by the helper.
            // UniqueResult throws if more than one row comes back.
            long result = DataTransactionMethod.TakeUniqueResultTransfer<long>(objNewSessionNo);
            return result;
        }

        /// <summary>
        /// 执行HQL查询并返回结果列表
        /// </summary>
        public IList GetNewSessionNo1(string strSQL)
        {
            // The text is parsed as HQL through CreateQuery, so it must name mapped entities
            // rather than tables; the raw result list is returned unconverted.
            return session.CreateQuery(strSQL).List();
        }
        #endregion

        #region IDAO<UserSerialNumber> 成员

        /// <summary>
        /// 保存新的user序列号表信息。
        /// </summary>
        /// <param name="entity">新的user序列号表信息</param>
        /// <returns>UserSerialNumber</returns>
        public UserSerialNumber Save(UserSerialNumber entity)
        {
            session.Save(entity);
            // Flushing here writes the insert immediately instead of at the end of the unit of
            // work.
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新用户序列号表信息。
        /// </summary>
        /// <param name="entity">用户序列号表信息</param>
        /// <returns>更新的用户序列号表信息</returns>
        public UserSerialNumber Update(UserSerialNumber entity)
        {
            // Update attaches the given instance to the session, and the flush writes its state
            // straight away.
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 不支持,将抛出异常
        /// </summary>
        public void Del(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 删除用户序列号表信息。
        /// </summary>
        /// <param name="entity">用户序列号表信息</param>
        public void Del(UserSerialNumber entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        #endregion

        #region IDAO<UserSerialNumber> 成员


        /// <summary>
        /// 生成新的会话ID并返回
        /// strSQL为创建的SQL语句
        /// </summary>
        public object GetNewSessionNo(string strSql)
        {
            // Native SQL. With one selected column each element is that value, and with several it
            // is an object array, so list[0] is the first row in either form. An empty result
            // returns null.
            IList list = session.CreateSQLQuery(strSql).List();

            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            else
                return null;

        }
        #endregion

    }
}
