/*
 * Queries and changes medical record index rows with the same dictionary-driven pattern used for
 * QC messages. The keys patientid and visitid filter rows, and "#set#mrstatus" and
 * "#set#submitdoctorid" set values in a bulk update. Single-entity save, update and delete flush
 * at once. The bulk update returns without flushing, and GetRecord runs any HQL the caller passes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NHibernate;
using ModelMapping;
using DataDeal.IHDCaseHistory;

namespace DataDeal.LANNEVELCaseHistory
{
    /// <summary>
    /// Data access for MrIndex behind the IMrIndexDAO contract.
    /// </summary>
    public class MrIndexDAO : BaseDAO, IMrIndexDAO
    {
        /// <summary>
        /// Base select that Load extends with an optional where clause.
        /// </summary>
        private const string SELECT_MRINDEX = "select m from MrIndex m";

        public MrIndexDAO(ISession session)
            : base(session)
        {

        }

        #region IDAO<MrIndex> 成员

        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public IList<MrIndex> Load(Dictionary<string, object> hqlCriteria)
        {
            // With no filter keys the condition is empty and every index row is loaded.
            string strHql = this.GetHqlStr(hqlCriteria);
            IQuery query = this.session.CreateQuery(SELECT_MRINDEX
                                     + (strHql.Length > 0 ? " where " + strHql : ""));
            this.FillQueryParams(ref query, hqlCriteria);
            return query.List<MrIndex>();
        }

        public MrIndex Save(MrIndex entity)
        {
            this.session.Save(entity);
            this.session.Flush();
            return entity;
        }

        /// <summary>
        /// Needs at least one "#set#" key, because an empty set clause makes the update HQL
        /// invalid.
        /// </summary>
        public int UpdateWithHql(Dictionary<string, object> hqlCriteria)
        {
            string setStr = this.GetUpdateHqlStr(hqlCriteria);
            string strHql = this.GetHqlStr(hqlCriteria);
            IQuery query = this.session.CreateQuery("update MrIndex m set "
                                            + setStr.ToString() + (strHql.Length > 0 ? " where " + strHql : ""));
            this.FillQueryParams(ref query, hqlCriteria);
            // The affected row count is returned directly, and the session is not flushed
            // afterwards.
            return query.ExecuteUpdate();
        }
        public MrIndex Update(MrIndex entity)
        {
            // The flush writes the reattached entity's state before the method returns.
            this.session.Update(entity);
            this.session.Flush();
            return entity;
        }

        public void Del(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public void Del(MrIndex entity)
        {
            this.session.Delete(entity);
            this.session.Flush();
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// The comma goes in only when mrstatus has already been written, so either key can appear
        /// alone.
        /// </summary>
        private string GetUpdateHqlStr(Dictionary<string, Object> queryInfo)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (queryInfo.ContainsKey("#set#mrstatus"))
            {
                strBuilder.Append(" m.MrStatus=:set_mrstatus ");
            }
            if (queryInfo.ContainsKey("#set#submitdoctorid"))
            {
                strBuilder.Append(strBuilder.Length > 0 ? ",m.SubmitDoctorId=:set_submitdoctorid " : " m.SubmitDoctorId=:set_submitdoctorid ");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Only patient and visit filters exist here; when both are present they are joined with
        /// "and".
        /// </summary>
        private string GetHqlStr(Dictionary<string, Object> queryInfo)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (queryInfo.ContainsKey("patientid"))
            {
                strBuilder.Append(" m.Id.PatientId=:patientid ");
            }
            if (queryInfo.ContainsKey("visitid"))
            {
                strBuilder.Append(strBuilder.Length > 0 ? " and m.Id.VisitId=:visitid" : " m.Id.VisitId=:visitid");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Filters are bound before set values, which is fine because named parameters do not
        /// depend on order. Unlike the QC message binder, the status and doctor id are bound as
        /// strings.
        /// </summary>
        private void FillQueryParams(ref IQuery query, Dictionary<string, Object> queryInfo)
        {
            if (queryInfo.ContainsKey("patientid"))
            {
                query.SetString("patientid", queryInfo["patientid"].ToString());
            }
            if (queryInfo.ContainsKey("visitid"))
            {
                query.SetDecimal("visitid", Convert.ToDecimal(queryInfo["visitid"]));
            }
            if (queryInfo.ContainsKey("#set#mrstatus"))
            {
                query.SetString("set_mrstatus", queryInfo["#set#mrstatus"].ToString());
            }
            if (queryInfo.ContainsKey("#set#submitdoctorid"))
            {
                query.SetString("set_submitdoctorid", queryInfo["#set#submitdoctorid"].ToString());
            }
        }
        #endregion
        /// <summary>
        /// Runs any caller-supplied HQL and returns an untyped list whose element type depends on
        /// what the query selects.
        /// </summary>
        public System.Collections.IList GetRecord(string strHql)
        {
            return this.session.CreateQuery(strHql).List();
        }
    }
}
