/*
 * Data access for Computer entities over an NHibernate session. Queries and bulk updates take a
 * dictionary of criteria. GetHqlStr turns the recognised keys into where terms, GetUpdateHqlStr
 * turns them into a set clause, and FillQueryParams then binds the matching named parameters, so
 * all three must recognise the same keys. Saving, updating and deleting an entity flush the
 * session at once, while counting and deleting by criteria throw NotSupportedException.
 */
using System;
using System.Text;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 查询数据字典－模块
    /// </summary>
    public class ComputerDAO : BaseDAO, IComputerDAO
    {
        private const string _select_Computer = "select distinct m from Computer m";

        public ComputerDAO(ISession session)
            : base(session)
        { }


        #region ICommonDAO members

        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public IList<Computer> Load(Dictionary<string, object> hqlCriteria)
        {
            #region query condition
            // An empty dictionary gives no where clause, so every Computer is returned; a null
            // dictionary fails at the first ContainsKey.
            string whereHql = GetHqlStr(hqlCriteria);

            IQuery query = session.CreateQuery(_select_Computer + (whereHql.Length > 0 ? " where " + whereHql : ""));
            FillQueryParams(ref query, hqlCriteria);
            return query.List<Computer>();
            #endregion
        }

        public Computer Save(Computer entity)
        {
            session.Save(entity);
            // Flushing right after Save sends the insert to the database before the entity is
            // returned.
            session.Flush();

            return entity;
        }

        public int UpdateWithHql(Dictionary<string, object> hqlCriteria)
        {
            // The dictionary has to contain #set#verifydata, since it supplies the only set
            // assignment; with no where keys the update applies to every Computer row.
            string strStyle = GetUpdateHqlStr(hqlCriteria);
            string whereHql = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery("update Computer m set " + strStyle.ToString()
                                + (whereHql.Length > 0 ? " where " + whereHql : ""));
            FillQueryParams(ref query, hqlCriteria);
            // ExecuteUpdate returns the number of rows changed.
            return query.ExecuteUpdate();
        }

        public Computer Update(Computer entity)
        {
            session.Update(entity);
            session.Flush();

            return entity;
        }

        public void Del(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public void Del(Computer entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        #endregion


        #region private methods
        private string GetUpdateHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sbHql = new StringBuilder();
            // set verify style
            if (queryInfo.ContainsKey("#set#verifydata"))
            {
                sbHql.Append(" m.Verifydata=:set_verifydata ");
            }


            return sbHql.ToString();
        }

        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder sbHql = new StringBuilder();
            // hdid
            if (queryInfo.ContainsKey("hdid"))
            {
                sbHql.Append(" m.HdId=:hdid ");
            }
            // ipaddress
            if (queryInfo.ContainsKey("ipaddress"))
            {
                // A later term gets an and prefix only when a term is already present, so keys
                // hdid and computername give  m.HdId=:hdid  and m.ComputerName=:computername.
                sbHql.Append(sbHql.Length > 0 ? " and m.IpAddress=:ipaddress" : " m.IpAddress=:ipaddress");
            }
            // macaddress
            if (queryInfo.ContainsKey("macaddress"))
            {
                sbHql.Append(sbHql.Length > 0 ? " and m.MacAddress=:macaddress" : " m.MacAddress=:macaddress");
            }
            // computername
            if (queryInfo.ContainsKey("computername"))
            {
                sbHql.Append(sbHql.Length > 0 ? " and m.ComputerName=:computername" : " m.ComputerName=:computername");
            }


            return sbHql.ToString();
        }

        private void FillQueryParams(ref IQuery query, Dictionary<string, object> queryInfo)
        {
            // query params
            if (queryInfo.ContainsKey("hdid"))
            {
                // Each value is bound as its ToString() text, so a null value under a present key
                // throws NullReferenceException.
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

            //set params
            if (queryInfo.ContainsKey("#set#verifydata"))
            {
                // The set value uses the parameter name set_verifydata, which is kept apart from
                // the where names so one dictionary can drive both clauses.
                query.SetString("set_verifydata", queryInfo["#set#verifydata"].ToString());
            }
        }
        #endregion
    }
}
