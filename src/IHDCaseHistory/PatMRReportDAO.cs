/*
 * Read-only reports over the online request table for one requesting doctor, each run as native
 * SQL on the NHibernate session. Both queries join MR_ON_LINE to PAT_MASTER_INDEX for name and sex
 * and to a visit table on patient ID and visit ID, then copy each result row, column by column in
 * select-list order, into a list item through the DataTransactionMethod converters. Nothing is
 * written and no state is kept beyond the session.
 */
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病例报告数据访问类: 申请医生的在线病历中在院病人和已出院病人的病历
    /// </summary>
    public class PatMRReportDAO : BaseDAO, IPatMRReportDAO
    {
        /// <summary>
        /// The session passed here is the one both report queries run on.
        /// </summary>
        public PatMRReportDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 获取未整理的在院病人病历: 该医生申请的在线病历中病人仍在院的，按科室、床号排序
        /// </summary>
        /// <param name="strRequestDoctorID">申请医生ID</param>
        /// <returns>在院病人病历列表</returns>
        public IHDUnArrangedInHospitalPatMRList GetUnArrangedInHospitalPatMR(string strRequestDoctorID)
        {
            // These are inner joins, so a request whose patient has no PATS_IN_HOSPITAL row for
            // that visit is left out; that table alone decides who counts as in hospital.
            IQuery query = session.CreateSQLQuery("select T1.PATIENT_ID,T1.VISIT_ID,T2.NAME,T2.SEX,T3.DEPT_CODE,T3.BED_NO,T1.REQUEST_DATE_TIME "
                                                + "from MR_ON_LINE T1,PAT_MASTER_INDEX T2,PATS_IN_HOSPITAL T3 "
                                                + "where T1.PATIENT_ID=T2.PATIENT_ID and T1.PATIENT_ID=T3.PATIENT_ID and T1.VISIT_ID=T3.VISIT_ID "
                                                + "and T1.REQUEST_DOCTOR_ID=:doctorid order by T3.DEPT_CODE,T3.BED_NO");
            query.SetString("doctorid", strRequestDoctorID);

            IHDUnArrangedInHospitalPatMRList clsList = new IHDUnArrangedInHospitalPatMRList();
            // Row indices 0 to 6 follow the select list above, so adding or reordering a column
            // means changing both places.
            foreach (object[] row in query.List())
            {
                IHDUnArrangedInHospitalPatMR clsMR = new IHDUnArrangedInHospitalPatMR();
                clsMR.strPatientID = DataTransactionMethod.GetStrValue(row[0]);
                clsMR.nVisitID = DataTransactionMethod.GetIntValue(row[1]);
                clsMR.strName = DataTransactionMethod.GetStrValue(row[2]);
                clsMR.strSex = DataTransactionMethod.GetStrValue(row[3]);
                clsMR.strDeptCode = DataTransactionMethod.GetStrValue(row[4]);
                clsMR.nBedNo = DataTransactionMethod.GetIntValue(row[5]);
                clsMR.dtRequestDateTime = DataTransactionMethod.GetDateTimeValue(row[6]);
                clsList.Add(clsMR);
            }
            return clsList;
        }

        /// <summary>
        /// 获取已出院病人病历: 该医生申请的在线病历中就诊已有出院时间的，按出院时间倒序
        /// </summary>
        /// <param name="strRequestDoctorID">申请医生ID</param>
        /// <returns>出院病人病历列表</returns>
        public IHDDischargedMRlist GetDischargedPatMR(string strRequestDoctorID)
        {
            // Only visits with a discharge time are returned, latest discharge first; requests
            // whose visit is missing from PAT_VISIT drop out through the inner join.
            IQuery query = session.CreateSQLQuery("select T1.PATIENT_ID,T1.VISIT_ID,T2.NAME,T2.SEX,T3.ADMISSION_DATE_TIME,T3.DISCHARGE_DATE_TIME,T1.REQUEST_DATE_TIME "
                                                + "from MR_ON_LINE T1,PAT_MASTER_INDEX T2,PAT_VISIT T3 "
                                                + "where T1.PATIENT_ID=T2.PATIENT_ID and T1.PATIENT_ID=T3.PATIENT_ID and T1.VISIT_ID=T3.VISIT_ID "
                                                + "and T3.DISCHARGE_DATE_TIME is not null and T1.REQUEST_DOCTOR_ID=:doctorid order by T3.DISCHARGE_DATE_TIME desc");
            query.SetString("doctorid", strRequestDoctorID);

            IHDDischargedMRlist clsList = new IHDDischargedMRlist();
            // Same positional mapping as above, with 4 and 5 the admission and discharge times and
            // 6 the request time.
            foreach (object[] row in query.List())
            {
                IHDDischargedMR clsMR = new IHDDischargedMR();
                clsMR.strPatientID = DataTransactionMethod.GetStrValue(row[0]);
                clsMR.nVisitID = DataTransactionMethod.GetIntValue(row[1]);
                clsMR.strName = DataTransactionMethod.GetStrValue(row[2]);
                clsMR.strSex = DataTransactionMethod.GetStrValue(row[3]);
                clsMR.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(row[4]);
                clsMR.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(row[5]);
                clsMR.dtRequestDateTime = DataTransactionMethod.GetDateTimeValue(row[6]);
                clsList.Add(clsMR);
            }
            return clsList;
        }
    }
}
