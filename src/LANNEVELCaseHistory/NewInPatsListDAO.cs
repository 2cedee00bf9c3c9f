/*
 * Builds a native SQL query over the in-hospital and patient index tables and adds optional
 * department and admission-time filters as bound parameters. Each result row becomes an
 * IHDInPatBasicInfo, kept in the order the query returns them.
 */
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using DataDeal.IHDCaseHistory;

namespace DataDeal.LANNEVELCaseHistory
{
    /// <summary>
    /// 新入院病人列表数据访问类
    /// </summary>
    public class NewInPatsListDAO : BaseDAO, INewInPatsListDAO
    {
        public NewInPatsListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 获取新入院病人: 给出科室时取该科室的在院病人，给出入院时间起点时取此后入院的，按入院时间倒序
        /// </summary>
        /// <param name="clsNewInPatsQry">查询条件</param>
        /// <returns>在院病人基本信息列表</returns>
        public IHDInPatBasicInfoList GetNewInPats(IHDNewInPatsQry clsNewInPatsQry)
        {
            string strSql = "select T1.PATIENT_ID,T1.VISIT_ID,T2.NAME,T2.SEX,T2.INP_NO,T1.DEPT_CODE,T1.BED_NO,T1.ADMISSION_DATE_TIME,T1.DIAGNOSIS "
                          + "from PATS_IN_HOSPITAL T1,PAT_MASTER_INDEX T2 where T1.PATIENT_ID=T2.PATIENT_ID";
            // The same two conditions decide both the clause here and the parameter below, and
            // they must stay in step. A placeholder left unbound, or a parameter with no
            // placeholder, makes NHibernate throw.
            if (!string.IsNullOrEmpty(clsNewInPatsQry.strDeptCode))
                strSql += " and T1.DEPT_CODE=:deptcode";
            if (clsNewInPatsQry.dtAdmissionDateTimeFrom != null)
                strSql += " and T1.ADMISSION_DATE_TIME>=:admissionfrom";
            // With neither filter set, every in-hospital patient with a matching index row is
            // returned.
            strSql += " order by T1.ADMISSION_DATE_TIME desc";

            IQuery query = session.CreateSQLQuery(strSql);
            if (!string.IsNullOrEmpty(clsNewInPatsQry.strDeptCode))
                query.SetString("deptcode", clsNewInPatsQry.strDeptCode);
            if (clsNewInPatsQry.dtAdmissionDateTimeFrom != null)
                query.SetDateTime("admissionfrom", clsNewInPatsQry.dtAdmissionDateTimeFrom.Value);

            // The list is new on every call and is empty, not null, when nothing matches.
            IHDInPatBasicInfoList clsListInPatBasicInfo = new IHDInPatBasicInfoList();
            // Each row is an object[] whose nine positions follow the select list, from PATIENT_ID
            // at 0 to DIAGNOSIS at 8.
            foreach (object[] row in query.List())
            {
                IHDInPatBasicInfo clsInPatBasicInfo = new IHDInPatBasicInfo();
                clsInPatBasicInfo.strPatientID = DataTransactionMethod.GetStrValue(row[0]);
                clsInPatBasicInfo.nVisitID = DataTransactionMethod.GetIntValue(row[1]);
                clsInPatBasicInfo.strName = DataTransactionMethod.GetStrValue(row[2]);
                clsInPatBasicInfo.strSex = DataTransactionMethod.GetStrValue(row[3]);
                clsInPatBasicInfo.strInpNo = DataTransactionMethod.GetStrValue(row[4]);
                clsInPatBasicInfo.strDeptCode = DataTransactionMethod.GetStrValue(row[5]);
                clsInPatBasicInfo.nBedNo = DataTransactionMethod.GetIntValue(row[6]);
                clsInPatBasicInfo.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(row[7]);
                clsInPatBasicInfo.strDiagnosis = DataTransactionMethod.GetStrValue(row[8]);
                clsListInPatBasicInfo.Add(clsInPatBasicInfo);
            }
            return clsListInPatBasicInfo;
        }
    }
}
