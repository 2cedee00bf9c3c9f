/*
 * Reads and writes Users entities through an NHibernate session. Load turns a criteria dictionary
 * into an HQL where clause and binds the same keys as named string parameters. Two further helpers
 * run caller-written HQL to fetch a user's department code or the user names of a department.
 * Save, update and entity delete flush immediately so the change reaches the database within the
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
using System.Collections;

namespace DataDeal.IHDDBUserAgent
{
    public class UsersDAO : BaseDAO, IUsersDAO
    {
        /// <summary>
        /// distinct keeps a user from appearing twice in Load's results.
        /// </summary>
        private const string _select_Users = "select distinct m from Users m";
        public UsersDAO(ISession session)
            : base(session)
        { }
        #region IDAO<Users> 成员

        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public IList<ModelMapping.Users> Load(Dictionary<string, object> hqlCriteria)
        {
            string hqlStr = GetHqlStr(hqlCriteria);
            // With no recognized keys the where clause is left out and every user is returned.
            IQuery q = session.CreateQuery(_select_Users +
                    ((hqlStr.Length > 0) ? (" where " + hqlStr) : ""));
            // GetHqlStr and FillQueryParams test the same five keys and must stay in step.
            // NHibernate fails when a named parameter in the query is left unbound, or when a
            // bound name is missing from it.
            FillQueryParams(ref q, hqlCriteria);
            return q.List<ModelMapping.Users>();
        }

        public ModelMapping.Users Save(ModelMapping.Users entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        public ModelMapping.Users Update(ModelMapping.Users entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        public void Del(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public void Del(ModelMapping.Users entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        #endregion

        /// <summary>
        /// 获取数据库用户的科室
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="strDeptCode">科室代码</param>
        /// <returns>1找到 0未找到</returns>
        public int GetUserDept(string strHql, ref string strDeptCode)
        {
            IList list = session.CreateQuery(strHql).List();
            // Returns 0 and leaves strDeptCode unchanged when the query finds nothing. Otherwise
            // the first value of the first row is used, so the query should select one scalar
            // column.
            if (list == null || list.Count <= 0)
                return 0;
            strDeptCode = DataTransactionMethod.GetStrValue(list[0]);
            return 1;
        }

        /// <summary>
        /// 获取科室的用户名
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="ListstrName">用户名</param>
        /// <returns>用户名个数</returns>
        public int GetUserByDept(string strHql, ref List<string> ListstrName)
        {
            IList list = session.CreateQuery(strHql).List();
            // Names are appended to the caller's list without clearing it, so the count includes
            // earlier entries.
            foreach (object name in list)
            {
                ListstrName.Add(DataTransactionMethod.GetStrValue(name));
            }
            return ListstrName.Count;
        }

        /// <summary>
        /// Only the keys hdid, ipaddress, macaddress, computername and dbuser count; others are
        /// ignored. The order of conditions is fixed by this code, so {dbuser, ipaddress} gives
        /// m.IpAddress=:ipaddress and m.DbUser=:dbuser.
        /// </summary>
        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder hqlStr = new StringBuilder();

            if (queryInfo.ContainsKey("hdid"))
            {
                // hdid is tested first, so its condition never needs a leading and.
                hqlStr.Append(" m.HdId=:hdid ");
            }
            if (queryInfo.ContainsKey("ipaddress"))
            {
                hqlStr.Append((hqlStr.Length > 0) ? " and m.IpAddress=:ipaddress" : " m.IpAddress=:ipaddress");
            }
            if (queryInfo.ContainsKey("macaddress"))
            {
                hqlStr.Append((hqlStr.Length > 0) ? " and m.MacAddress=:macaddress" : " m.MacAddress=:macaddress");
            }
            if (queryInfo.ContainsKey("computername"))
            {
                hqlStr.Append((hqlStr.Length > 0) ? " and m.ComputerName=:computername" : " m.ComputerName=:computername");
            }
            if (queryInfo.ContainsKey("dbuser"))
            {
                hqlStr.Append((hqlStr.Length > 0) ? " and m.DbUser=:dbuser" : " m.DbUser=:dbuser");
            }

            return hqlStr.ToString();
        }
        private void FillQueryParams(ref IQuery query, Dictionary<string, object> queryInfo)
        {
            if (queryInfo.ContainsKey("hdid"))
            {
                // Each value is converted with ToString, so a null value under a recognized key
                // throws.
                query.SetString("hdid", queryInfo["hdid"].ToString());
            }
            if (queryInfo.ContainsKey("ipaddress"))
            {
                query.SetString("ipaddress", queryInfo["ipaddress"].ToString());
            }
            if (queryInfo.ContainsKey("macaddress"))
            {
                query.SetString("macaddress", queryInfo["macaddress"].ToString());
            }
            if (queryInfo.ContainsKey("computername"))
            {
                query.SetString("computername", queryInfo["computername"].ToString());
            }
            if (queryInfo.ContainsKey("dbuser"))
            {
                query.SetString("dbuser", queryInfo["dbuser"].ToString());
            }
        }
    }
}
