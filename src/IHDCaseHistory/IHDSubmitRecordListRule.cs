/*
 * Lists patient visits from PAT_VISIT whose medical-record index row is either missing or has
 * status C, with patient name, sex, discharge time and the submitting doctor, and counts the same
 * set. Both methods build native Oracle SQL by formatting table and column names into templates,
 * append optional filters from the query object, and pass the text to the DAO given to the
 * constructor. SetValidate must run first, since both methods call the validator. Any failure,
 * argument checks included, is logged and rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using ModelMapping;
using System.Collections;
using NHibernate;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 病案提交查询规则类
    /// </summary>
    public class IHDSubmitRecordListRule : CIHDDBBase,IValidatenable<IHDSubmitRecordListValidater>
    {
        private IHDSubmitRecordListDAO clsDAO;
        private IHDSubmitRecordListValidater clsValidate;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDA0">病案提交查询数据库访问类</param>
        public IHDSubmitRecordListRule(IHDSubmitRecordListDAO classDA0)
        {
            clsDAO = classDA0;
        }

        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(IHDSubmitRecordListValidater validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// 查询病案提交
        /// </summary>
        /// <param name="clsSubmitRecordQry">查询条件</param>
        /// <param name="clsListSubmitRecord">病案提交清单</param>
        /// <returns>查询到的记录数</returns>
        public int SearchSubmitRecord(EMRS.DataModel.IHDSubmitRecordQry clsSubmitRecordQry, ref EMRS.DataModel.IHDSubmitRecordList clsListSubmitRecord)
        {
            int nCount = 0;
            try
            {
                // These checks run inside the try, so CIHDDBInvalidParamExp is logged and
                // resurfaces wrapped in CIHDDBException with the generic data-access message.
                if (clsValidate.NullValueOfValidate(clsSubmitRecordQry))
                    throw new CIHDDBInvalidParamExp("clsSubmitRecordQry");

                if (clsValidate.NullValueOfValidate(clsListSubmitRecord))
                    throw new CIHDDBInvalidParamExp("clsListSubmitRecord");

                // Oracle (+) marks the optional side of an outer join: each PAT_VISIT row joined
                // to its PAT_MASTER_INDEX row is kept even without an MR_INDEX row, and the doctor
                // name is null when SUBMIT_DOCTOR_ID has no USERS match. Because a missing
                // MR_INDEX row also gives a null MR_STATUS, the last condition keeps visits absent
                // from MR_INDEX as well as those with status C.
                string strSQL = "select {0},{1},{2},{3},{4},{5},{6} "
                            + "from {7},{8},{9},{10} "
                            + "where {11}(+)={12} "
                            + "and {13}(+)={14} "
                            + "and {15}={16} "
                            + "and {17}={18}(+) "
                            + "and ({19}='C' or {20} is null)";



                // Placeholders {0} to {20} are filled in order by the params overload. The select
                // order set here, columns 0 to 6, is what the row-reading loop below indexes, so
                // the two must change together.
                strSQL = IHDFormatSQL.FormatSQL(strSQL,
                    "T1.PATIENT_ID",
                    "T1.VISIT_ID",
                    "T3.NAME",
                    "T3.SEX",
                    "T1.DISCHARGE_DATE_TIME",
                    "T4.USER_NAME",
                    "T2.SUBMIT_DOCTOR_ID",
                    "PAT_VISIT T1",
                    "MR_INDEX T2",
                    "PAT_MASTER_INDEX T3",
                    "USERS T4",
                    "T2.PATIENT_ID",
                    "T1.PATIENT_ID",
                    "T2.VISIT_ID",
                    "T1.VISIT_ID",
                    "T1.PATIENT_ID",
                    "T3.PATIENT_ID",
                    "T2.SUBMIT_DOCTOR_ID",
                    "T4.DB_USER",
                    "T2.MR_STATUS",
                    "T2.MR_STATUS");

                //出院日期起始
                if (clsSubmitRecordQry.dtDischargeDateTimeFrom != null)
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + clsSubmitRecordQry.dtDischargeDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.DISCHARGE_DATE_TIME");

                //出院日期终止
                if (clsSubmitRecordQry.dtDischargeDateTimeto != null)
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('" + clsSubmitRecordQry.dtDischargeDateTimeto.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.DISCHARGE_DATE_TIME");

                //病人ID
                if (clsSubmitRecordQry.strPatientId != null && clsSubmitRecordQry.strPatientId != String.Empty)
                {
                    // This call binds to the three-argument FormatSQL, which quotes the ID and
                    // doubles single quotes. The discharge bounds appended just above are
                    // half-open, from inclusive and to exclusive, so a to value at midnight leaves
                    // out that day.
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}",
                        "T1.PATIENT_ID", clsSubmitRecordQry.strPatientId);
                }

                //住院号
                if (clsSubmitRecordQry.strInPNo != null && clsSubmitRecordQry.strInPNo != String.Empty)
                {
                    // INP_NO belongs to PAT_MASTER_INDEX (T3), so this filter depends on the inner
                    // join to T3; the value is quoted the same way.
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}",
                        "T3.INP_NO", clsSubmitRecordQry.strInPNo);
                }

                //病人VisitID
                if (clsSubmitRecordQry.nVisitId != null)
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsSubmitRecordQry.nVisitId, "T1.VISIT_ID");

                //按病人ID和就诊次数排序
                strSQL = strSQL + IHDFormatSQL.FormatSQL(" order by {0},T1.VISIT_ID", "T1.PATIENT_ID");

                // The caller's list is emptied first, so the returned count and contents reflect
                // only this query and nothing from earlier calls.
                clsListSubmitRecord.Clear();

                // Each row from the DAO is read as an object array in select-list order.
                IList lstSubmitRecord = clsDAO.Load(strSQL);

                if (lstSubmitRecord != null && lstSubmitRecord.Count > 0)
                {
                    // 0 PatVisit T1.PATIENT_ID
                    //1 PatVisit T1.VISIT_ID
                    //2 PatMasterIndex T3.Name
                    //3 PatMasterIndex T3.Sex
                    //4 PatVisit T1.DischargeDateTime
                    //5 Users T4.UserName  
                    //6 MrIndex T2.SubmitDoctorId

                    foreach (object[] objSubmitRecord in lstSubmitRecord)
                    {
                        // The intermediate entities are neither saved nor returned; only the
                        // IHDSubmitRecord built from them, through the DataTransactionMethod
                        // converters, reaches the list.
                        PatVisit clsPatVisit = new PatVisit();
                        clsPatVisit.Id = new PatVisitId();

                        PatMasterIndex clsPatMasterIndex = new PatMasterIndex();

                        Users clsUsers = new Users();

                        MrIndex clsMrIndex = new MrIndex();

                        clsPatVisit.Id.PatientId = DataTransactionMethod.GetStrValue(objSubmitRecord[0]);
                        clsPatVisit.Id.VisitId = DataTransactionMethod.GetDecimalValue(objSubmitRecord[1]).Value;

                        clsPatMasterIndex.Name = DataTransactionMethod.GetStrValue(objSubmitRecord[2]);
                        clsPatMasterIndex.Sex = DataTransactionMethod.GetStrValue(objSubmitRecord[3]);

                        clsPatVisit.DischargeDateTime = DataTransactionMethod.GetDateTimeValue(objSubmitRecord[4]);

                        clsUsers.UserName = DataTransactionMethod.GetStrValue(objSubmitRecord[5]);

                        clsMrIndex.SubmitDoctorId = DataTransactionMethod.GetStrValue(objSubmitRecord[6]);

                        EMRS.DataModel.IHDSubmitRecord clsSubmitRecord = new EMRS.DataModel.IHDSubmitRecord();
                        clsSubmitRecord.dtDischargeDateTime = DataTransactionMethod.GetDateTimeValue(clsPatVisit.DischargeDateTime);
                        clsSubmitRecord.nVisitId = DataTransactionMethod.GetIntValue(clsPatVisit.Id.VisitId);
                        clsSubmitRecord.strName = DataTransactionMethod.GetStrValue(clsPatMasterIndex.Name);
                        clsSubmitRecord.strPatientId = DataTransactionMethod.GetStrValue(clsPatVisit.Id.PatientId);
                        clsSubmitRecord.strSex = DataTransactionMethod.GetStrValue(clsPatMasterIndex.Sex);
                        clsSubmitRecord.strSubmitDoctorID = DataTransactionMethod.GetStrValue(clsMrIndex.SubmitDoctorId);
                        clsSubmitRecord.strSubmitDoctorName = DataTransactionMethod.GetStrValue(clsUsers.UserName);

                        clsListSubmitRecord.Add(clsSubmitRecord);
                    }
                }
                // Since the list was cleared above, its size equals the number of rows read.
                nCount = clsListSubmitRecord.Count;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nCount;
        }

        /// <summary>
        /// 查询病案提交总数
        /// </summary>
        /// <param name="clsSubmitRecordQry">查询条件</param>
        /// <param name="nCount">病案提交总数</param>
        /// <returns>查询总数</returns>
        public int SearchSubmitRecordCount(EMRS.DataModel.IHDSubmitRecordQry clsSubmitRecordQry, ref int nCount)
        {
            int nResult = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsSubmitRecordQry))
                    throw new CIHDDBInvalidParamExp("clsSubmitRecordQry");


                // Same joins and filters as SearchSubmitRecord, minus the USERS join and the ORDER
                // BY; keep the two in step so counts match the listing.
                string strSQL = "select count(*) from {0},{1},{2} "
                                + "where {3}(+)={4} "
                                + "and {5}(+)={6} "
                                + "and {7}={8} "
                                + "and ({9}='C' or {10} is null)";

                strSQL = IHDFormatSQL.FormatSQL(strSQL,
                    "PAT_VISIT   T1",
                    "MR_INDEX   T2",
                    "PAT_MASTER_INDEX T3",
                    "T2.PATIENT_ID",
                    "T1.PATIENT_ID",
                    "T2.VISIT_ID",
                    "T1.VISIT_ID",
                    "T1.PATIENT_ID",
                    "T3.PATIENT_ID",
                    "T2.MR_STATUS",
                    "T2.MR_STATUS");

                //出院日期起始
                if (!clsValidate.NullValueOfValidate(clsSubmitRecordQry.dtDischargeDateTimeFrom))
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + clsSubmitRecordQry.dtDischargeDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.DISCHARGE_DATE_TIME");

                //出院日期终止
                if (!clsValidate.NullValueOfValidate(clsSubmitRecordQry.dtDischargeDateTimeto))
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('" + clsSubmitRecordQry.dtDischargeDateTimeto.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.DISCHARGE_DATE_TIME");

                //病人ID
                if (!clsValidate.NullValueOfValidate(clsSubmitRecordQry.strPatientId))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}",
                        "T1.PATIENT_ID", clsSubmitRecordQry.strPatientId);
                }

                //住院号
                if (!clsValidate.NullValueOfValidate(clsSubmitRecordQry.strInPNo))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL("and {0}={1}",
                        "T3.INP_NO", clsSubmitRecordQry.strInPNo);
                }

                //病人VisitID
                if (!clsValidate.NullValueOfValidate(clsSubmitRecordQry.nVisitId))
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsSubmitRecordQry.nVisitId, "T1.VISIT_ID");

                // The scalar from the DAO goes through Convert.ToInt32, which turns a null into 0;
                // nCount passes it back through ref.
                nCount = Convert.ToInt32(clsDAO.UniqueDataByHql(strSQL));

                // The return value repeats nCount but is clamped so it is never negative.
                nResult = (nCount > 0) ? nCount : 0;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nResult;
        }
    }
}
