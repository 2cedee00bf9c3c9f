/*
 * Queries and changes medical QC message rows through NHibernate, driven by a dictionary of
 * criteria. The keys patientid, visitid, issueddatetime and qcmsgcode become equality conditions
 * joined with "and". Keys that start with "#set#" become assignments in a bulk update.
 * FillQueryParams binds each key it finds to the named parameter of the same role, so the two HQL
 * builders and the binder must list the same keys. Saving, updating and deleting a single entity
 * flush at once, while counting and deleting by criteria throw NotSupportedException.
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
    /// Data access for MedicalQcMsg behind the IMedicalQcMsgDAO contract, using the session held by
    /// BaseDAO.
    /// </summary>
    public class MedicalQcMsgDAO : BaseDAO,IMedicalQcMsgDAO
    {
        public MedicalQcMsgDAO(ISession session)
            : base(session)
        {

        }

        #region IDAO<MedicalQcMsg> 成员

        /// <summary>
        /// Counting is not offered; callers get NotSupportedException.
        /// </summary>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public IList<MedicalQcMsg> Load(Dictionary<string, object> hqlCriteria)
        {
            // An empty dictionary gives an empty condition, so no where clause is added and every
            // message is loaded.
            string strHql = GetHqlStr(hqlCriteria);
            IQuery query = this.session.CreateQuery("select m from MedicalQcMsg m " 
                                     + (strHql.Length > 0 ? " where " + strHql : ""));
            FillQueryParams(ref query, hqlCriteria);
            return query.List<MedicalQcMsg>();
        }

        public MedicalQcMsg Save(MedicalQcMsg entity)
        {
            // Save returns the same instance it was given, after NHibernate has assigned its
            // identifier and the flush has written it.
            this.session.Save(entity);
            this.session.Flush();
            return entity;
        }

        /// <summary>
        /// At least one "#set#" key is needed; without one the set clause is empty and the HQL
        /// cannot be parsed.
        /// </summary>
        public int UpdateWithHql(Dictionary<string, object> hqlCriteria)
        {
            string setStr = GetUpdateHqlStr(hqlCriteria);
            string strHql = GetHqlStr(hqlCriteria);
            IQuery query = this.session.CreateQuery("update MedicalQcMsg m set " 
                                            + setStr.ToString() + (strHql.Length > 0 ? " where " + strHql : ""));
            FillQueryParams(ref query, hqlCriteria);
            // ExecuteUpdate runs straight against the database and returns the affected row count.
            // Entities already loaded in this session are not refreshed by it.
            int result=query.ExecuteUpdate();
            this.session.Flush();
            return result;
        }
        public MedicalQcMsg Update(MedicalQcMsg entity)
        {
            // Update attaches a detached entity for updating, and the flush writes it at once.
            this.session.Update(entity);
            this.session.Flush();
            return entity;
        }

        public void Del(Dictionary<string, object> hqlCriteria)
        {
            // Deleting by criteria is not offered; only the entity overload below deletes.
            throw new NotSupportedException();
        }

        public void Del(MedicalQcMsg entity)
        {
            this.session.Delete(entity);
            this.session.Flush();
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// Builds the set clause. With both keys present it gives " m.MsgStatus=:set_msgstatus
        /// ,m.AskDateTime=:set_askdatetime "; the comma is added only when an assignment already
        /// precedes it.
        /// </summary>
        private string GetUpdateHqlStr(Dictionary<string, Object> queryInfo)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (queryInfo.ContainsKey("#set#msgstatus"))
            {
                strBuilder.Append(" m.MsgStatus=:set_msgstatus ");
            }
            if (queryInfo.ContainsKey("#set#askdatetime"))
            {
                strBuilder.Append(strBuilder.Length > 0 ? ",m.AskDateTime=:set_askdatetime " : " m.AskDateTime=:set_askdatetime ");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Builds the where condition without the word "where". With patientid and qcmsgcode it
        /// gives " m.Id.PatientId=:patientid  and m.Id.QcMsgCode=:qcmsgcode", with no "and" before
        /// the first term.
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
            if (queryInfo.ContainsKey("issueddatetime"))
            {
                strBuilder.Append(strBuilder.Length > 0 ? " and m.Id.IssuedDateTime=:issueddatetime" : " m.Id.IssuedDateTime=:issueddatetime");
            }
            if (queryInfo.ContainsKey("qcmsgcode"))
            {
                strBuilder.Append(strBuilder.Length > 0 ? " and m.Id.QcMsgCode=:qcmsgcode" : " m.Id.QcMsgCode=:qcmsgcode");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Binds by the same keys the builders test. The status and visit id are converted to
        /// decimal and the dates to DateTime, so a value that Convert cannot turn into these types
        /// throws here.
        /// </summary>
        private void FillQueryParams(ref IQuery query, Dictionary<string, Object> queryInfo)
        {
            if (queryInfo.ContainsKey("#set#msgstatus"))
            {
                query.SetDecimal("set_msgstatus", Convert.ToDecimal(queryInfo["#set#msgstatus"]));
            }
            if (queryInfo.ContainsKey("#set#askdatetime"))
            {
                query.SetDateTime("set_askdatetime", Convert.ToDateTime(queryInfo["#set#askdatetime"]));
            }
            if (queryInfo.ContainsKey("patientid"))
            {
                query.SetString("patientid", queryInfo["patientid"].ToString());
            }
            if (queryInfo.ContainsKey("visitid"))
            {
                query.SetDecimal("visitid", Convert.ToDecimal(queryInfo["visitid"]));
            }
            if (queryInfo.ContainsKey("issueddatetime"))
            {
                query.SetDateTime("issueddatetime", Convert.ToDateTime(queryInfo["issueddatetime"]));
            }
            if (queryInfo.ContainsKey("qcmsgcode"))
            {
                query.SetString("qcmsgcode", queryInfo["qcmsgcode"].ToString());
            }
        }
        #endregion
    }
}
