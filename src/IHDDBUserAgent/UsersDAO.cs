using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
using ModelMapping.Util;
using DataDeal.IHDDBUserAgent.HQLModeling;
using ModelMapping.HQLBO;
using ModelMapping.Util.HQLPartials;
using System.Collections;

namespace DataDeal.IHDDBUserAgent
{
    public class UsersDAO : BaseDAO, IUsersDAO
    {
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
            IQuery q = session.CreateQuery(_select_Users +
                    ((hqlStr.Length > 0) ? (" where " + hqlStr) : ""));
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
        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder hqlStr = new StringBuilder();

            if (queryInfo.ContainsKey("hdid"))
            {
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
