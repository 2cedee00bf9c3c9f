/*
 * Finds discharged visits for study lists by joining visits, patient master data and diagnoses,
 * with optional diagnosis-text and discharge-time filters. The SQL text and the parameter bindings
 * are built by two matching sets of checks, and each result row is copied by position into an
 * IHDBasicMRInfo.
 */
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 研究病历列表数据访问类
    /// </summary>
    public class StudyMRListDAO : BaseDAO, IStudyMRListDAO
    {
        public StudyMRListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 获取研究病历: 已出院就诊中诊断含给定文字、出院时间在给定范围内的病历，每条诊断一行
        /// </summary>
        /// <param name="clsStudyMRQry">查询条件</param>
        /// <returns>病历基本信息列表</returns>
        public IHDBasicMRInfoList GetStudyMR(IHDStudyMRQry clsStudyMRQry)
        {
            // distinct removes only fully identical rows, so a visit with two different diagnosis
            // texts still yields two rows.
            string strSql = "select distinct T1.PATIENT_ID,T1.VISIT_ID,T2.NAME,T2.SEX,T1.ADMISSION_DATE_TIME,T1.DISCHARGE_DATE_TIME,T3.DIAGNOSIS_DESC "
                          + "from PAT_VISIT T1,PAT_MASTER_INDEX T2,DIAGNOSIS T3 "
                          + "where T1.PATIENT_ID=T2.PATIENT_ID and T1.PATIENT_ID=T3.PATIENT_ID and T1.VISIT_ID=T3.VISIT_ID "
                          + "and T1.DISCHARGE_DATE_TIME is not null";
            // Each optional filter is added only when its field is set; with none set, the
            // diagnoses of every discharged visit are returned.
            if (!string.IsNullOrEmpty(clsStudyMRQry.strDiagnosisDesc))
                strSql += " and T3.DIAGNOSIS_DESC like :diagnosis";
            if (clsStudyMRQry.dtDischargeDateTimeFrom != null)
                strSql += " and T1.DISCHARGE_DATE_TIME>=:dischargefrom";
            if (clsStudyMRQry.dtDischargeDateTimeTo != null)
                strSql += " and T1.DISCHARGE_DATE_TIME<:dischargeto";
            // Ordering by patient and visit keeps the rows of one visit next to each other.
            strSql += " order by T1.PATIENT_ID,T1.VISIT_ID";

            IQuery query = session.CreateSQLQuery(strSql);
            if (!string.IsNullOrEmpty(clsStudyMRQry.strDiagnosisDesc))
                query.SetString("diagnosis", "%" + clsStudyMRQry.strDiagnosisDesc + "%");
            if (clsStudyMRQry.dtDischargeDateTimeFrom != null)
                query.SetDateTime("dischargefrom", clsStudyMRQry.dtDischargeDateTimeFrom.Value);
            if (clsStudyMRQry.dtDischargeDateTimeTo != null)
                query.SetDateTime("dischargeto", clsStudyMRQry.dtDischargeDateTimeTo.Value);

            IHDBasicMRInfoList clsListBasicMRInfo = new IHDBasicMRInfoList();
            // Indices follow the select list, with column 6 the diagnosis text.
            foreach (object[] row in query.List())
            {
                IHDBasicMRInfo clsBasicMRInfo = new IHDBasicMRInfo();
                clsBasicMRInfo.strPatientID = DataTransactionMethod.GetStrValue(row[0]);
                clsBasicMRInfo.nVisitID = DataTransactionMethod.GetIntValue(row[1]);
                clsBasicMRInfo.strName = DataTransactionMethod.GetStrValue(row[2]);
                clsBasicMRInfo.strSex = DataTransactionMethod.GetStrValue(row[3]);
                clsBasicMRInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(row[4]);
                clsBasicMRInfo.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(row[5]);
                clsBasicMRInfo.strDiagnosisDesc = DataTransactionMethod.GetStrValue(row[6]);
                clsListBasicMRInfo.Add(clsBasicMRInfo);
            }
            return clsListBasicMRInfo;
        }
    }
}
