/*
 * Lists in-hospital patients with their medical record status. It builds one Oracle SQL query with
 * optional department and doctor filters, binds only the parameters whose clauses were added, and
 * maps each row by position in ReadMRInfo. ReadMRInfo is internal and static, so other queries
 * that select the same nine columns in the same order can reuse it.
 */
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 在院病人病历列表数据访问类
    /// </summary>
    public class InHospitalPatMRListDAO : BaseDAO, IInHospitalPatMRListDAO
    {
        public InHospitalPatMRListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 获取在院病人病历列表: 给出科室列表时取这些科室的在院病人，给出申请医生时取该医生有在线病历的在院病人，
        /// 两者都给出时两个条件都要满足；病案状态取自病历摘要(没有病历摘要时为空)
        /// </summary>
        /// <param name="clsInHospitalMRQry">查询条件</param>
        /// <returns>病历信息列表，按科室、床号排序</returns>
        public IHDMRInfoList GetInHospitalPatMR(IHDInHospitalMRQry clsInHospitalMRQry)
        {
            // An empty department list counts as no filter, as does a null or empty doctor ID.
            // With neither set, every in-hospital patient is returned.
            bool bDept = clsInHospitalMRQry.strListDeptCode != null && clsInHospitalMRQry.strListDeptCode.Count > 0;
            bool bDoctor = !string.IsNullOrEmpty(clsInHospitalMRQry.strRequestDoctorID);

            // The (+) marks make MR_INDEX an outer join, so a patient with no record summary still
            // appears, with a null MR_STATUS.
            string strSql = "select T1.PATIENT_ID,T1.VISIT_ID,T2.NAME,T2.SEX,T2.INP_NO,T1.DEPT_CODE,T1.BED_NO,T1.ADMISSION_DATE_TIME,T3.MR_STATUS "
                          + "from PATS_IN_HOSPITAL T1,PAT_MASTER_INDEX T2,MR_INDEX T3 "
                          + "where T1.PATIENT_ID=T2.PATIENT_ID and T3.PATIENT_ID(+)=T1.PATIENT_ID and T3.VISIT_ID(+)=T1.VISIT_ID";
            if (bDept)
                strSql += " and T1.DEPT_CODE in (:deptcodes)";
            // EXISTS, rather than a join, keeps one row per patient visit even when the doctor has
            // several online records for that visit.
            if (bDoctor)
                strSql += " and exists (select 1 from MR_ON_LINE T4 where T4.PATIENT_ID=T1.PATIENT_ID and T4.VISIT_ID=T1.VISIT_ID and T4.REQUEST_DOCTOR_ID=:doctorid)";
            strSql += " order by T1.DEPT_CODE,T1.BED_NO";

            IQuery query = session.CreateSQLQuery(strSql);
            // Parameters are bound under the same flags that added their clauses, and the two must
            // stay in step. SetParameterList expands :deptcodes into one placeholder per code, so
            // two codes become (?, ?).
            if (bDept)
                query.SetParameterList("deptcodes", clsInHospitalMRQry.strListDeptCode);
            if (bDoctor)
                query.SetString("doctorid", clsInHospitalMRQry.strRequestDoctorID);

            return ReadMRInfo(query);
        }

        /// <summary>
        /// Reads the rows of a query that selects patient, visit, name, sex, inpatient number,
        /// department, bed, admission time and MR status, in that order.
        /// </summary>
        internal static IHDMRInfoList ReadMRInfo(IQuery query)
        {
            IHDMRInfoList clsListMRInfo = new IHDMRInfoList();
            foreach (object[] row in query.List())
            {
                IHDMRInfo clsMRInfo = new IHDMRInfo();
                clsMRInfo.strPatientID = DataTransactionMethod.GetStrValue(row[0]);
                clsMRInfo.nVisitID = DataTransactionMethod.GetIntValue(row[1]);
                clsMRInfo.strName = DataTransactionMethod.GetStrValue(row[2]);
                clsMRInfo.strSex = DataTransactionMethod.GetStrValue(row[3]);
                clsMRInfo.strInpNo = DataTransactionMethod.GetStrValue(row[4]);
                clsMRInfo.strDeptCode = DataTransactionMethod.GetStrValue(row[5]);
                clsMRInfo.nBedNo = DataTransactionMethod.GetIntValue(row[6]);
                clsMRInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(row[7]);
                // MR_STATUS is read as a character and converted to IHDEnumMRIndexStatus. For
                // patients without an MR_INDEX row this column is null.
                clsMRInfo.eMRStatus = DataTransactionMethod.GetEnumValue<IHDEnumMRIndexStatus>(DataTransactionMethod.GetCharValue(row[8]));
                clsListMRInfo.Add(clsMRInfo);
            }
            return clsListMRInfo;
        }
    }
}
