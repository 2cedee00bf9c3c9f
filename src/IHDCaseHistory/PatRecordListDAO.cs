/*
 * Searches hospital visits together with patient name, sex, inpatient number, admitting
 * department, admission and discharge times and record status, in three forms: a count, a full
 * list and one page. All three share one FROM clause and the filter fragment built by GetSqlStr,
 * and each binds values with FillQueryParams, so the count and the lists apply the same
 * conditions. Rows come back as object arrays that GetPatRecordList maps by position. The generic
 * DAO members are not supported and throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病人病历列表数据访问类: 按病人ID、姓名、住院号和出院时间查询病人的住院病历，可计数和分页
    /// </summary>
    public class PatRecordListDAO : BaseDAO, IPatRecordListDAO
    {
        /// <summary>
        /// The (+) marks MR_INDEX as the outer side, so visits with no record-index row still
        /// appear with a null MR_STATUS; the clause already opens WHERE, which is why every filter
        /// fragment starts with and.
        /// </summary>
        private const string FROM_PATRECORD = " from PAT_VISIT T1,PAT_MASTER_INDEX T2,MR_INDEX T3"
                                            + " where T1.PATIENT_ID=T2.PATIENT_ID and T3.PATIENT_ID(+)=T1.PATIENT_ID and T3.VISIT_ID(+)=T1.VISIT_ID";

        private const string SELECT_PATRECORD = "select T1.PATIENT_ID,T1.VISIT_ID,T2.NAME,T2.SEX,T2.INP_NO,T1.DEPT_ADMISSION_TO,T1.ADMISSION_DATE_TIME,T1.DISCHARGE_DATE_TIME,T3.MR_STATUS";

        public PatRecordListDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 查询病人病历数
        /// </summary>
        public int SearchPatRecordCount(IHDPatRecordQry clsPatRecQry)
        {
            // Gives the number of rows the unpaged search returns for the same query object,
            // suitable as nRecordCount for the paged overload.
            IQuery query = session.CreateSQLQuery("select count(*)" + FROM_PATRECORD + GetSqlStr(clsPatRecQry));
            FillQueryParams(query, clsPatRecQry);
            return Convert.ToInt32(query.UniqueResult());
        }

        /// <summary>
        /// 查询病人病历列表
        /// </summary>
        public IHDPatRecordList SearchPatRecord(IHDPatRecordQry clsPatRecQry)
        {
            IQuery query = session.CreateSQLQuery(SELECT_PATRECORD + FROM_PATRECORD + GetSqlStr(clsPatRecQry) + " order by T1.PATIENT_ID,T1.VISIT_ID");
            FillQueryParams(query, clsPatRecQry);
            return GetPatRecordList(query.List());
        }

        /// <summary>
        /// 分页查询病人病历列表: 取第nPageIndex页(从1开始)，页数由nRecordCount和nPageSize算出
        /// </summary>
        public IHDPatRecordList SearchPatRecord(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, IHDPatRecordQry clsPatRecQry)
        {
            // OpenSQL receives the full ordered statement with the total count and page size and
            // sets nPageCount through ref; the named placeholders in the statement it returns are
            // bound afterwards by FillQueryParams.
            string strSql = IHDFormatSQL.OpenSQL(nPageIndex, nPageSize, nRecordCount, ref nPageCount,
                SELECT_PATRECORD + FROM_PATRECORD + GetSqlStr(clsPatRecQry) + " order by T1.PATIENT_ID,T1.VISIT_ID", session);
            IQuery query = session.CreateSQLQuery(strSql);
            FillQueryParams(query, clsPatRecQry);
            return GetPatRecordList(query.List());
        }

        #region IDAO<IList> 成员

        /// <summary>
        /// These IDAO members all throw NotSupportedException; only the search methods above are
        /// usable.
        /// </summary>
        public IList<IList> Load(Dictionary<string, object> hqlCriteria)
        {
            throw new NotSupportedException();
        }

        public IList Save(IList entity)
        {
            throw new NotSupportedException();
        }

        public IList Update(IList entity)
        {
            throw new NotSupportedException();
        }

        public void Del(IList entity)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// Builds only the conditions whose fields are set, and clsPatRecQry must not be null. The
        /// discharge range is half open, from inclusive and to exclusive, so from one midnight to
        /// the next covers exactly one day.
        /// </summary>
        private string GetSqlStr(IHDPatRecordQry clsPatRecQry)
        {
            string strSql = string.Empty;
            if (!string.IsNullOrEmpty(clsPatRecQry.strPatientID))
                strSql += " and T1.PATIENT_ID=:patientid";
            if (!string.IsNullOrEmpty(clsPatRecQry.strName))
                strSql += " and T2.NAME=:name";
            if (!string.IsNullOrEmpty(clsPatRecQry.strInpNo))
                strSql += " and T2.INP_NO=:inpno";
            if (clsPatRecQry.dtDischargeDateTimeFrom != null)
                strSql += " and T1.DISCHARGE_DATE_TIME>=:dischargefrom";
            if (clsPatRecQry.dtDischargeDateTimeTo != null)
                strSql += " and T1.DISCHARGE_DATE_TIME<:dischargeto";
            return strSql;
        }

        /// <summary>
        /// Must test each field exactly as GetSqlStr does, because a placeholder left unbound, or a
        /// value set for a placeholder absent from the SQL, makes the query fail.
        /// </summary>
        private void FillQueryParams(IQuery query, IHDPatRecordQry clsPatRecQry)
        {
            if (!string.IsNullOrEmpty(clsPatRecQry.strPatientID))
                query.SetString("patientid", clsPatRecQry.strPatientID);
            if (!string.IsNullOrEmpty(clsPatRecQry.strName))
                query.SetString("name", clsPatRecQry.strName);
            if (!string.IsNullOrEmpty(clsPatRecQry.strInpNo))
                query.SetString("inpno", clsPatRecQry.strInpNo);
            if (clsPatRecQry.dtDischargeDateTimeFrom != null)
                query.SetDateTime("dischargefrom", clsPatRecQry.dtDischargeDateTimeFrom.Value);
            if (clsPatRecQry.dtDischargeDateTimeTo != null)
                query.SetDateTime("dischargeto", clsPatRecQry.dtDischargeDateTimeTo.Value);
        }

        private IHDPatRecordList GetPatRecordList(IList lstRow)
        {
            IHDPatRecordList clsListPatRecord = new IHDPatRecordList();
            // Indices 0 to 8 follow SELECT_PATRECORD; row[8] is null whenever the outer join found
            // no MR_INDEX row, and that null goes through GetCharValue and GetEnumValue like any
            // other status.
            foreach (object[] row in lstRow)
            {
                IHDPatRecord clsPatRecord = new IHDPatRecord();
                clsPatRecord.strPatientID = DataTransactionMethod.GetStrValue(row[0]);
                clsPatRecord.nVisitID = DataTransactionMethod.GetIntValue(row[1]);
                clsPatRecord.strName = DataTransactionMethod.GetStrValue(row[2]);
                clsPatRecord.strSex = DataTransactionMethod.GetStrValue(row[3]);
                clsPatRecord.strInpNo = DataTransactionMethod.GetStrValue(row[4]);
                clsPatRecord.strDeptAdmissionTo = DataTransactionMethod.GetStrValue(row[5]);
                clsPatRecord.dtAdmissionDateTime = DataTransactionMethod.GetDateTimeValue(row[6]);
                clsPatRecord.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(row[7]);
                clsPatRecord.eMRStatus = DataTransactionMethod.GetEnumValue<IHDEnumMRIndexStatus>(DataTransactionMethod.GetCharValue(row[8]));
                clsListPatRecord.Add(clsPatRecord);
            }
            return clsListPatRecord;
        }
        #endregion
    }
}
