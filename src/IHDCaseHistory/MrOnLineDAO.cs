/*
 * Data access for online medical records (MrOnLine), with criteria passed in as a dictionary.
 * GetHqlStr turns the recognised filter keys into a where clause, GetUpdateHqlStr turns the
 * "#set#" keys into a set clause, and FillQueryParams binds a value for every recognised key from
 * the same dictionary. Keys other than these five are ignored. Entity save, update and delete
 * flush the session immediately, while the string-based methods run caller-written HQL or SQL
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 在线病历数据访问类
    /// </summary>
    public class MrOnLineDAO : BaseDAO, IMrOnLineDAO
    {
        private const string SELECT_MRONLINE = "select m from MrOnLine m";

        public MrOnLineDAO(ISession session)
            : base(session)
        {

        }

        #region IDAO<MrOnLine> 成员

        public IList<MrOnLine> Load(Dictionary<string, object> hqlCriteria)
        {
            // With an empty dictionary no where clause is added and every MrOnLine row is loaded.
            // For example, {"patientid":"P1","visitid":2} gives "... where
            // m.Id.PatientId=:patientid  and m.Id.VisitId=:visitid".
            string strHql = this.GetHqlStr(hqlCriteria);
            IQuery query = this.session.CreateQuery(SELECT_MRONLINE
                                     + (strHql.Length > 0 ? " where " + strHql : ""));
            this.FillQueryParams(ref query, hqlCriteria);
            return query.List<MrOnLine>();
        }

        public MrOnLine Save(MrOnLine entity)
        {
            this.session.Save(entity);
            // Flushing here makes the INSERT run before the method returns, so constraint errors
            // surface from this call.
            this.session.Flush();
            return entity;
        }

        public MrOnLine Update(MrOnLine entity)
        {
            this.session.Update(entity);
            this.session.Flush();
            return entity;
        }

        public void Del(MrOnLine entity)
        {
            this.session.Delete(entity);
            this.session.Flush();
        }

        #endregion

        public int UpdateWithHql(Dictionary<string, object> hqlCriteria)
        {
            // The set clause is built only from "#set#status" and "#set#requestdoctorid", so a
            // call needs at least one of them. For example, {"#set#status":"2","patientid":"P1"}
            // becomes "update MrOnLine m set  m.Status=:set_status  where
            // m.Id.PatientId=:patientid ".
            string setStr = this.GetUpdateHqlStr(hqlCriteria);
            string strHql = this.GetHqlStr(hqlCriteria);
            IQuery query = this.session.CreateQuery("update MrOnLine m set "
                                            + setStr + (strHql.Length > 0 ? " where " + strHql : ""));
            this.FillQueryParams(ref query, hqlCriteria);
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 执行给定的删除语句(SQL)
        /// </summary>
        public void Del(string strSQL)
        {
            // The native SQL is executed at once through ExecuteUpdate; entities already loaded in
            // the session are not refreshed by it.
            this.session.CreateSQLQuery(strSQL).ExecuteUpdate();
        }

        public IList GetRecord(string strHql)
        {
            return this.session.CreateQuery(strHql).List();
        }

        #region 私有方法
        private string GetUpdateHqlStr(Dictionary<string, Object> queryInfo)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (queryInfo.ContainsKey("#set#status"))
            {
                strBuilder.Append(" m.Status=:set_status ");
            }
            if (queryInfo.ContainsKey("#set#requestdoctorid"))
            {
                // A leading comma is needed only when the status assignment came first, which the
                // builder's length reveals.
                strBuilder.Append(strBuilder.Length > 0 ? ",m.RequestDoctorId=:set_requestdoctorid " : " m.RequestDoctorId=:set_requestdoctorid ");
            }
            return strBuilder.ToString();
        }

        private string GetHqlStr(Dictionary<string, Object> queryInfo)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (queryInfo.ContainsKey("patientid"))
            {
                strBuilder.Append(" m.Id.PatientId=:patientid ");
            }
            if (queryInfo.ContainsKey("visitid"))
            {
                // The builder's length tells whether an earlier condition exists, and so whether "
                // and " is needed.
                strBuilder.Append(strBuilder.Length > 0 ? " and m.Id.VisitId=:visitid" : " m.Id.VisitId=:visitid");
            }
            if (queryInfo.ContainsKey("requestdoctorid"))
            {
                strBuilder.Append(strBuilder.Length > 0 ? " and m.RequestDoctorId=:requestdoctorid" : " m.RequestDoctorId=:requestdoctorid");
            }
            return strBuilder.ToString();
        }

        private void FillQueryParams(ref IQuery query, Dictionary<string, Object> queryInfo)
        {
            if (queryInfo.ContainsKey("patientid"))
            {
                query.SetString("patientid", queryInfo["patientid"].ToString());
            }
            if (queryInfo.ContainsKey("visitid"))
            {
                // visitid is bound as a decimal through Convert.ToDecimal, so an int or a numeric
                // string both work as long as they convert.
                query.SetDecimal("visitid", Convert.ToDecimal(queryInfo["visitid"]));
            }
            if (queryInfo.ContainsKey("requestdoctorid"))
            {
                query.SetString("requestdoctorid", queryInfo["requestdoctorid"].ToString());
            }
            if (queryInfo.ContainsKey("#set#status"))
            {
                // Set values use "set_" parameter names, so "requestdoctorid" as a filter and
                // "#set#requestdoctorid" as a new value can appear in the same update without
                // clashing.
                query.SetString("set_status", queryInfo["#set#status"].ToString());
            }
            if (queryInfo.ContainsKey("#set#requestdoctorid"))
            {
                query.SetString("set_requestdoctorid", queryInfo["#set#requestdoctorid"].ToString());
            }
        }
        #endregion
    }
}
