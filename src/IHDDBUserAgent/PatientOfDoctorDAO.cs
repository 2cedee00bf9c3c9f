/*
 * Persists and queries doctor–patient assignment records through an NHibernate session. Queries
 * and bulk updates take a dictionary of named values. GetHqlStr turns the plain keys into where
 * conditions, GetUpdateHqlStr turns keys prefixed with #set# into set assignments, and
 * FillQueryParams binds values for whichever keys are present. Save, Update and Del flush the
 * session at once, so each change reaches the database before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EMRS.DataModel;

using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;
using NHibernate;

namespace DataDeal.IHDDBUserAgent
{
    public class PatientOfDoctorDAO : BaseDAO, IPatientOfDoctorDAO, IDAO<PatientOfDoctor>
    {
        #region [对象初始化]
        public PatientOfDoctorDAO(NHibernate.ISession session) : base(session) { }
        #endregion
        #region [PatientOfDoctorDAO成员]

        /// <summary>
        /// 按医生、病人查询病人医生对应数据
        /// </summary>
        public IList<PatientOfDoctor> Load(Dictionary<string, object> hqlCriteria)
        {
            // An empty criteria dictionary yields no where clause, so every record is returned.
            string queryCriteria = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery("select m from PatientOfDoctor m"
                + (queryCriteria.Length > 0 ? (" where " + queryCriteria) : ""));
            // Binding uses the same key checks that built the conditions, so each :name
            // placeholder in the where clause receives a value.
            FillQueryParams(ref query, hqlCriteria);
            return query.List<PatientOfDoctor>();
        }

        public PatientOfDoctor Save(PatientOfDoctor entity)
        {
            session.Save(entity);
            // The flush sends the insert immediately rather than leaving it for a later flush of
            // the session.
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 用Hql语句修改病人医生对应数据
        /// </summary>
        /// <param name="hqlCriteria">修改参数 
        /// #set#为前导符表示要修改的字段，
        /// 其余为查询条件
        /// </param>
        /// <returns></returns>
        public int UpdateWithHql(Dictionary<string, object> hqlCriteria)
        {
            // Example: {"#set#valid": 0, "doctor": "D1"} gives "update PatientOfDoctor m set
            // m.Valid=:set_valid  where  m.Id.Doctor=:doctor ", with set_valid bound as decimal 0
            // and doctor bound as "D1". The set clause comes only from #set# keys, so at least one
            // must be present.
            string setCriteria = GetUpdateHqlStr(hqlCriteria);
            string queryCriteria = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery("update PatientOfDoctor m set "
                + setCriteria.ToString()
                + (queryCriteria.Length > 0 ? (" where " + queryCriteria) : ""));
            FillQueryParams(ref query, hqlCriteria);
            // Returns the number of rows the bulk statement changed; it runs directly against the
            // database rather than through entities loaded in the session.
            return query.ExecuteUpdate();
        }

        public PatientOfDoctor Update(PatientOfDoctor entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        public void Del(PatientOfDoctor entity)
        {
            session.Delete(entity);
            session.Flush();
        }
        #endregion

        /// <summary>
        /// Each recognised #set# key (doctor, patientid, startdate, enddate, valid) adds one
        /// assignment. A comma goes before every assignment except the first, decided by whether
        /// the builder is still empty, so any subset of keys joins correctly.
        /// </summary>
        private string GetUpdateHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder whereStr = new StringBuilder();
            if (queryInfo.ContainsKey("#set#doctor"))
            {
                whereStr.Append(" m.Id.Doctor=:set_doctor ");
            }
            if (queryInfo.ContainsKey("#set#patientid"))
            {
                whereStr.Append(whereStr.Length > 0 ? " ,m.Id.PatientId=:set_patientid " : "m.Id.PatientId=:set_patientid ");
            }
            if (queryInfo.ContainsKey("#set#startdate"))
            {
                whereStr.Append(whereStr.Length > 0 ? " ,m.StartDate=:set_startdate " : "m.StartDate=:set_startdate ");
            }
            if (queryInfo.ContainsKey("#set#enddate"))
            {
                whereStr.Append(whereStr.Length > 0 ? " ,m.EndDate=:set_enddate " : "m.EndDate=:set_enddate ");
            }
            if (queryInfo.ContainsKey("#set#valid"))
            {
                whereStr.Append(whereStr.Length > 0 ? " ,m.Valid=:set_valid " : "m.Valid=:set_valid ");
            }
            return whereStr.ToString();
        }

        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder whereStr = new StringBuilder();
            // Only doctor, patientid, startdate and valid become conditions; other keys are ignored here.
            if (queryInfo.ContainsKey("doctor"))
            {
                whereStr.Append(" m.Id.Doctor=:doctor ");
            }
            // " and " is added only when a condition already precedes this one, which lets any
            // subset of the keys form a valid conjunction.
            if (queryInfo.ContainsKey("patientid"))
            {
                whereStr.Append(whereStr.Length > 0 ? " and m.Id.PatientId=:patientid" : " m.Id.PatientId=:patientid");

            }
            if (queryInfo.ContainsKey("startdate"))
            {
                whereStr.Append(whereStr.Length > 0 ? " and m.StartDate=:startdate" : " m.StartDate=:startdate");
            }
            if (queryInfo.ContainsKey("valid"))
            {
                whereStr.Append(whereStr.Length > 0 ? " and m.Valid=:valid" : " m.Valid=:valid");
            }
            return whereStr.ToString();
        }

        /// <summary>
        /// Binds doctor and patient ids as strings, dates through Convert.ToDateTime and valid
        /// through Convert.ToDecimal. A value that these conversions cannot handle throws here,
        /// before the query runs.
        /// </summary>
        private void FillQueryParams(ref IQuery query, System.Collections.Generic.Dictionary<string, object> queryInfo)
        {
            if (queryInfo.ContainsKey("#set#doctor"))
            {
                // Values are read with ToString, so a present key with a null value throws.
                query.SetString("set_doctor", queryInfo["#set#doctor"].ToString());
            }
            if (queryInfo.ContainsKey("doctor"))
            {
                query.SetString("doctor", queryInfo["doctor"].ToString());
            }
            if (queryInfo.ContainsKey("#set#patientid"))
            {
                query.SetString("set_patientid", queryInfo["#set#patientid"].ToString());
            }
            if (queryInfo.ContainsKey("patientid"))
            {
                query.SetString("patientid", queryInfo["patientid"].ToString());
            }
            if (queryInfo.ContainsKey("startdate"))
            {
                query.SetDateTime("startdate", Convert.ToDateTime(queryInfo["startdate"]));
            }
            if (queryInfo.ContainsKey("#set#startdate"))
            {
                query.SetDateTime("set_startdate", Convert.ToDateTime(queryInfo["#set#startdate"]));
            }
            if (queryInfo.ContainsKey("#set#enddate"))
            {
                query.SetDateTime("set_enddate", Convert.ToDateTime(queryInfo["#set#enddate"]));
            }
            if (queryInfo.ContainsKey("#enddate"))
            {
                query.SetDateTime("enddate", Convert.ToDateTime(queryInfo["enddate"]));
            }
            if (queryInfo.ContainsKey("#set#valid"))
            {
                query.SetDecimal("set_valid", Convert.ToDecimal(queryInfo["#set#valid"]));
            }
            if (queryInfo.ContainsKey("valid"))
            {
                query.SetDecimal("valid", Convert.ToDecimal(queryInfo["valid"]));
            }
        }
    }
}
