/*
 * Provides NHibernate access to UsersPassword records. Counting, loading, bulk updating and bulk
 * deleting are driven by a criteria dictionary. GetHqlStr turns known keys into a where clause
 * with named parameters, GetUpdateHqlStr builds the set clause, and FillQueryParams binds values
 * to those same parameter names. The key checks in the three helpers must therefore stay in step.
 * Only "dbuser" is recognised as a filter and "#set#userpwd" as a set value, so any other key is
 * ignored. The entity-based writes flush at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;


namespace DataDeal.IHDDBUserAgent
{
    public class UsersPasswordDAO : BaseDAO, IUsersPasswordDAO, IDAO<UsersPassword>
    {
        public UsersPasswordDAO(ISession session) : base(session) { }

        /// <summary>
        /// 计算记录总数
        /// </summary>
        /// <param name="hqlCriteria"></param>
        /// <returns></returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            // With no "dbuser" key, the where clause is empty and every row is counted.
            string hqlStr = GetHqlStr(hqlCriteria);
            //1.
            IQuery query = session.CreateQuery(" select count(*) from UsersPassword m "
                + (hqlStr.Length >0? (" where " + hqlStr) : "" ));

            //2.
            FillQueryParams(ref query, hqlCriteria);

            // UniqueResult returns the count as an object, and Convert.ToInt64 turns it into a
            // long.
            return Convert.ToInt64(query.UniqueResult());
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="hqlCriteria"></param>
        /// <returns></returns>
        public IList<UsersPassword> Load(Dictionary<string, object> hqlCriteria)
        {
            string hqlStr = GetHqlStr(hqlCriteria);
            //1.
            IQuery query = session.CreateQuery(" select m from UsersPassword m "
                + (hqlStr.Length >0? (" where " + hqlStr) : "" ));

            //2.
            FillQueryParams(ref query, hqlCriteria);

            // Without criteria, this returns all UsersPassword rows.
            return query.List<UsersPassword>();
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="entity"></param>
        public UsersPassword Save(UsersPassword entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新查询出来的记录集
        /// </summary>
        /// <param name="hqlCriteria">中包含#set#域的term会被组合进set语句</param>
        /// <returns></returns>
        public int UpdateWithHql(Dictionary<string, object> hqlCriteria)
        {
            // The dictionary must contain "#set#userpwd". Otherwise the set clause is empty and
            // the HQL "update UsersPassword m set" cannot be parsed.
            string hqlSetStr = GetUpdateHqlStr(hqlCriteria);
            string hqlStr = GetHqlStr(hqlCriteria);

            //1.
            IQuery query = session.CreateQuery("update UsersPassword "
                + " m set " + hqlSetStr.ToString()
                + (hqlStr.Length >0? (" where " + hqlStr) : "" ));

            //2.
            FillQueryParams(ref query, hqlCriteria);

            // ExecuteUpdate runs as a single bulk statement in the database and returns the number
            // of rows changed. It bypasses entities already held in the session.
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 按实体对象更新
        /// </summary>
        /// <param name="entity"></param>
        public UsersPassword Update(UsersPassword entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 删除查询出来的记录集
        /// </summary>
        /// <param name="hqlCriteria"></param>
        /// <returns></returns>
        public void Del(Dictionary<string, object> hqlCriteria)
        {
            // The method loads the matching rows, deletes them one by one, and flushes once at the
            // end. With no "dbuser" key, every row is deleted.
            IList<UsersPassword> items = Load(hqlCriteria);
            foreach (UsersPassword item in items)
            {
                session.Delete(item);
            }
            session.Flush();
        }

        /// <summary>
        /// 按实体对象删除
        /// </summary>
        /// <param name="entity"></param>
        public void Del(UsersPassword entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        #region 私有方法

        /// <summary>
        /// 获取hql更新部分
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <returns></returns>
        private string GetUpdateHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sb = new StringBuilder();

            //#set#userpwd
            if (queryInfo.ContainsKey("#set#userpwd"))
            {
                // Only one assignment exists here. Adding a second one would require a comma
                // between the fragments.
                sb.Append(" m.UserPwd=:set_userpwd ");
            }
            return sb.ToString();
        }


        /// <summary>
        /// 获取hql串
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <returns></returns>
        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sb = new StringBuilder();

            //dbuser
            if (queryInfo.ContainsKey("dbuser"))
            {
                // Adding a second filter would require " and " between fragments, and
                // FillQueryParams would have to bind the matching parameter.
                sb.Append(" m.DbUser=:dbuser ");
            }

            return sb.ToString();
        }


        /// <summary>
        /// 填充hql参数
        /// </summary>
        /// <param name="query"></param>
        /// <param name="queryInfo"></param>
        private void FillQueryParams(ref IQuery query, Dictionary<string, object> queryInfo)
        {
            //dbuser
            if (queryInfo.ContainsKey("dbuser"))
            {
                // Values are bound as strings through ToString, so a null value under this key
                // throws a NullReferenceException.
                query.SetString("dbuser", queryInfo["dbuser"].ToString());
            }

            //填充#set#userpwd
            if (queryInfo.ContainsKey("#set#userpwd"))
            {
                // This binds the parameter named set_userpwd that GetUpdateHqlStr wrote into the
                // set clause.
                query.SetString("set_userpwd", queryInfo["#set#userpwd"].ToString());
            }
        }
        #endregion
    }
}
