/*
 * Reads, inserts, updates and deletes SystemPolicy rows, building HQL from a criteria dictionary
 * whose recognized keys become where and set clauses. GetHqlStr and GetUpdateHqlStr produce the
 * clause text, and FillQueryParams binds the matching named parameters. A key must be handled in
 * both places to take effect, or the query ends up with an unbound parameter or an unused value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDSystemPolicy
{
    public partial class SystemPolicyDAO : BaseDAO, ISystemPolicyDAO, IDAO<SystemPolicy>
    {
        public SystemPolicyDAO(ISession session) : base(session) { }

        private const string _select = "select m from SystemPolicy m";
        #region IDAO<SystemPolicy>

        /// <summary>
        /// With {"policyid": 3} the query becomes "select m from SystemPolicy m where
        /// m.PolicyId=:policyid" with 3 bound as a decimal. An empty dictionary loads every policy.
        /// </summary>
        public IList<SystemPolicy> Load(Dictionary<string, object> hqlCriteria)
        {
            string hql = GetHqlStr(hqlCriteria);
            IQuery qry = session.CreateQuery(_select + (hql.Length > 0 ? " where " + hql : ""));
            FillQueryParams(ref qry, hqlCriteria);
            return qry.List<SystemPolicy>();
        }

        public SystemPolicy Save(SystemPolicy entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// This bulk HQL update runs directly in the database and returns the number of rows
        /// affected. SystemPolicy instances already loaded in this session are not refreshed by it.
        /// </summary>
        public int UpdateWithHql(System.Collections.Generic.Dictionary<string, object> hqlCriteria)
        {
            string strUpdateHql = GetUpdateHqlStr(hqlCriteria);
            string strQueryHql = GetHqlStr(hqlCriteria);
            IQuery updateQry = session.CreateQuery("update SystemPolicy m set " + strUpdateHql.ToString()
                + (strQueryHql.Length > 0 ? " where " + strQueryHql : ""));
            FillQueryParams(ref updateQry, hqlCriteria);
            int iRet = updateQry.ExecuteUpdate();
            session.Flush();
            return iRet;
        }
        public SystemPolicy Update(SystemPolicy entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        public void Del(SystemPolicy entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        #endregion

        private string GetUpdateHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder bufHql = new StringBuilder();

            // Only "#set#policyvalue" is recognized here. Its "#set#" prefix separates values to
            // assign from the where criteria that share the same dictionary.
            if (queryInfo.ContainsKey("#set#policyvalue"))
            {
                bufHql.Append(" m.PolicyValue=:set_policyvalue ");
            }

            return bufHql.ToString();
        }

        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder bufHql = new StringBuilder();

            if (queryInfo.ContainsKey("policyid"))
            {
                bufHql.Append(" m.PolicyId=:policyid ");
            }

            return bufHql.ToString();
        }

        private void FillQueryParams(ref IQuery query, Dictionary<string, object> queryInfo)
        {
            //NHibernate update启动param参数设置
            if (queryInfo.ContainsKey("#set#policyvalue"))
            {
                // The value is bound through ToString, so a value of any type is sent as text.
                query.SetString("set_policyvalue", queryInfo["#set#policyvalue"].ToString());
            }

            if (queryInfo.ContainsKey("policyid"))
            {
                // Convert.ToDecimal throws if the policyid value cannot be converted to a number.
                query.SetDecimal("policyid", Convert.ToDecimal(queryInfo["policyid"]));
            }
        }
    }
}
