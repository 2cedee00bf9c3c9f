/*
 * Reads and writes infectious-disease report cards through the session from BaseDAO.
 * GetInfectDiagRepInfo runs native SQL that joins INFECT_DIAG_REPORT to DEPT_DICT on the presence
 * department and binds patient and visit parameters. It copies each entity, plus the department
 * name, into an IHDInfectDiagRepInfo. Load builds an HQL filter from a dictionary: GetHqlStr
 * writes the parameter placeholders and FillQueryParams binds them, so both must test the same
 * keys. Save, Update and Del flush immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ModelMapping;
using NHibernate;
using System.Xml.Serialization;
using EMRS.DataModel;
using NHibernate.Criterion;
using System.Collections;

using NHibernate.Type;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDCaseHistory
{
    public class InfectDiagReportDAO : BaseDAO, IInfectDiagReportDAO, IDAO<InfectDiagReport>
    {
        /// <summary>
        /// HQL over the mapped entity with alias m; Load appends its own where clause.
        /// </summary>
        private const string SELECT_INFECTDIAGREPORT = "select m from InfectDiagReport m ";
        /// <summary>
        /// Native SQL: m.* is mapped to the entity and n.DEPT_NAME is read as the scalar dept_name;
        /// the join condition is added by GetInfectDiagRepInfo.
        /// </summary>
        private const string SELECT_INFECTDIAGREPORT_DEPT = "select m.*,n.DEPT_NAME dept_name from INFECT_DIAG_REPORT m,DEPT_DICT n";
        public InfectDiagReportDAO(ISession session)
            : base(session)
        {
        }
        /// <summary>
        /// 获得传染病上报卡
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="nVisitId"></param>
        /// <returns></returns>
        public IHDInfectDiagRepInfoList GetInfectDiagRepInfo(string strPatientID, int nVisitId)
        {
            int nRet = 0;

            // A null or empty patient ID is rejected before any query runs; whitespace passes.
            if (strPatientID == null || strPatientID == string.Empty) throw new CIHDDBInvalidParamExp("strPatientID");

            StringBuilder strQry = new StringBuilder();

            strQry.Append("m.PATIENT_ID=:patientid");
            strQry.Append(" and m.VISIT_ID=:visitid");

            // strQry always holds both conditions here, so the where branch is always taken; it is
            // an inner join, so a report whose PRESENCE_DEPT has no DEPT_DICT row is not returned.
            ISQLQuery _sqlQuery = session.CreateSQLQuery(SELECT_INFECTDIAGREPORT_DEPT + (
                         strQry.Length > 0
                         ? " where m.PRESENCE_DEPT=n.DEPT_CODE " + " and " + strQry.ToString()
                         : ""));

            // With one entity and one scalar, each result row is a two-item list
            // [InfectDiagReport, dept_name], which the loop reads by index 0 and 1.
            _sqlQuery.AddEntity("m", typeof(InfectDiagReport));
            _sqlQuery.AddScalar("dept_name", NHibernateUtil.String);
            _sqlQuery.SetString("patientid", strPatientID);
            // The visit ID is bound as a decimal, in the same way as FillQueryParams does for
            // Load.
            _sqlQuery.SetDecimal("visitid", (decimal)nVisitId);
            IList<IList> result = _sqlQuery.List<IList>();

            IHDInfectDiagRepInfoList reportInfoList = new IHDInfectDiagRepInfoList();
            foreach (var item in result)
            {
                var report = item[0] as InfectDiagReport;
                var departmentName = item[1] as string;
                var tempInfo = new IHDInfectDiagRepInfo();
                tempInfo.dtAdmissionDate = report.AdmissionDate;
                tempInfo.dtDateOfBirth = report.DateOfBirth;
                tempInfo.dtDeceaseDate = report.DeceaseDate;
                tempInfo.dtDiagDate = report.DiagDate;
                // The report date and patient ID come from the composite key in Id, not from plain
                // properties.
                tempInfo.dtReportDate = report.Id.ReportDate;
                tempInfo.dtStartInfectDate = report.StartInfectDate;
                // OutpId and VisitId are cast to int?, and a null value stays null.
                tempInfo.nOutpID = report.OutpId == null ? null : (int?)report.OutpId;
                tempInfo.nVisitId = report.VisitId == null ? null : (int?)report.VisitId;
                tempInfo.strAddress = report.Address;
                tempInfo.strAddressType = report.AddressType;
                tempInfo.strAge = report.Age;
                tempInfo.strBlinfectName = report.BlinfectName;
                tempInfo.strCareer = report.Career;
                tempInfo.strDoctor = report.Doctor;
                tempInfo.strIdNo = report.IdNo;
                tempInfo.strInfectCode = report.InfectCode;
                tempInfo.strInfectName = report.InfectName;
                tempInfo.strInfectType = report.InfectType;
                tempInfo.strInpNo = report.InpNo;
                tempInfo.strJlinfectName = report.JlinfectName;
                tempInfo.strMedrecCatalog = report.MedrecCatalog;
                tempInfo.strName = report.Name;
                tempInfo.strOtherinfectName = report.OtherinfectName;
                tempInfo.strParentsName = report.ParentsName;
                tempInfo.strPatientID = report.Id.PatientId;
                tempInfo.strPatnerStation = report.PatnerStation;
                tempInfo.strPhoneNumber = report.PhoneNumber;
                tempInfo.strPresenceDept = report.PresenceDept;
                tempInfo.strRemark = report.Remark;
                tempInfo.strReportNo = report.ReportNo;
                tempInfo.strReportType = report.ReportType;
                tempInfo.strSex = report.Sex;
                tempInfo.strStation = report.Station;
                tempInfo.strWorkingDepart = report.WorkingDepart;
                tempInfo.strPresenceDeptName = departmentName;
                reportInfoList.Add(tempInfo);
            }
            return reportInfoList;
        }

        #region IDAO<InfectDiagReport> 成员

        public IList<InfectDiagReport> Load(Dictionary<string, object> hqlCriteria)
        {
            // If GetHqlStr returns an empty string, no where clause is added and every report is
            // returned.
            string sqlStr = GetHqlStr(hqlCriteria);
            IQuery query = session.CreateQuery(SELECT_INFECTDIAGREPORT
                    + (sqlStr.Length > 0 ? " where " + sqlStr : ""));
            FillQueryParams(ref query, hqlCriteria);
            return query.List<InfectDiagReport>();
        }

        public InfectDiagReport Save(InfectDiagReport entity)
        {
            session.Save(entity);
            session.Flush();
            return entity;
        }

        public InfectDiagReport Update(InfectDiagReport entity)
        {
            session.Update(entity);
            session.Flush();
            return entity;
        }

        public void Del(InfectDiagReport entity)
        {
            session.Delete(entity);
            session.Flush();
        }

        #endregion

        /// <summary>
        /// Only the keys "patientid" and "visitid" are recognised; any other key is ignored.
        /// </summary>
        private string GetHqlStr(Dictionary<string, object> queryInfo)
        {
            StringBuilder strQry = new StringBuilder();

            if (queryInfo.ContainsKey("patientid"))
            {
                strQry.Append(" m.Id.PatientId=:patientid ");
            }

            if (queryInfo.ContainsKey("visitid"))
            {
                // " and" is added only when the patient condition came first; both keys give "
                // m.Id.PatientId=:patientid  and m.VisitId=:visitid".
                strQry.Append(strQry.Length > 0 ? " and m.VisitId=:visitid" : " m.VisitId=:visitid");
            }

            return strQry.ToString();
        }

        /// <summary>
        /// Binds exactly the parameters that GetHqlStr wrote; a null "patientid" value throws at
        /// ToString, while Convert.ToDecimal turns a null "visitid" into 0.
        /// </summary>
        private void FillQueryParams(ref IQuery query, Dictionary<string, object> queryInfo)
        {
            if (queryInfo.ContainsKey("patientid"))
                query.SetString("patientid", queryInfo["patientid"].ToString());
            if (queryInfo.ContainsKey("visitid"))
            {
                query.SetDecimal("visitid", Convert.ToDecimal(queryInfo["visitid"]));
            }
        }
    }  
}
