/*
 * Builds an Oracle SQL query for log rows of one ward and department inside a time window,
 * optionally limited to a set of actions, and outer-joins each row to its diagnosis. It runs the
 * query through the DAO and converts each result row into an IHDPatAdtLogDiag in the caller's
 * list. SetValidate must be called before GetPatDiagAdtLog, because every parameter check goes
 * through that validator. Any failure is logged via AddLog and rethrown wrapped in
 * CIHDDBException.
 */
using System;
using System.Collections.Generic;

using ModelMapping;
using EMRS.DataModel;
using System.Collections;

namespace DataDeal.IHDADT
{
    public class IHDPatAdtLogDiagListRules:CIHDDBBase
    {

        #region 字段
        /// <summary>
        /// Given at construction. Its Load runs the finished SQL text and returns the raw rows that
        /// are read as object arrays below.
        /// </summary>
        private IHDPatAdtLogDiagListDAO clsDAO;
        /// <summary>
        /// Stays null until SetValidate is called. The first check in GetPatDiagAdtLog then
        /// dereferences it, and the resulting error comes out wrapped in CIHDDBException.
        /// </summary>
        private IHDPatAdtLogDiagListValidate clsValidate;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only the DAO is stored here; the validator needs a separate SetValidate call.
        /// </summary>
        public IHDPatAdtLogDiagListRules(IHDPatAdtLogDiagListDAO classDAO)
        {
            clsDAO = classDAO;
        }
        #endregion

        #region IHDPatAdtLogDiag逻辑处理

        public void SetValidate(IHDPatAdtLogDiagListValidate classValidate)
        {
            clsValidate = classValidate;
        }

        /// <summary>
        /// 查询病人变化日志，包括病人入院、出院
        /// </summary>
        /// <param name="strWardCode"></param>
        /// <param name="strDeptCode"></param>
        /// <param name="eListAction"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="clsListPatAdtLog"></param>
        /// <returns></returns>
        public int GetPatDiagAdtLog(string strWardCode,string strDeptCode,IHDEnumPatStatusChgList eListAction,DateTime dtStart,DateTime dtEnd,ref IHDPatAdtLogDiagList clsListPatAdtLog)
        {
            int iResult=0;
            string strSql = string.Empty;
            string strAction=string.Empty;
            try
            {
                // The ward and department codes are both required because they are pasted into the
                // WHERE clause as quoted literals.
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }
                if (clsValidate.NullValueOfValidate(strDeptCode))
                {
                    throw new CIHDDBInvalidParamExp("strDeptCode");
                }
                if (clsValidate.NullValueOfValidate(eListAction))
                {
                    throw new CIHDDBInvalidParamExp("eListAction");
                }
                //病人变化类型
                for (int i = 0; i < eListAction.Count; i++)
                {
                    // Each enum value is cast to char, so the enum's numeric value serves as the
                    // character code stored in the action column. FormatSQL runs on every pass,
                    // which leaves only the newly added {0} unfilled. For two actions with char
                    // values 'A' and 'B', the result is " T1.Action = 'A'  or T1.Action = 'B' ".
                    if (i == 0)
                    {
                        strAction = strAction + " {0} = '" + ((char)eListAction[i]).ToString() + "' ";
                    }
                    else
                    {
                        strAction = strAction + " or {0} = '" + ((char)eListAction[i]).ToString() + "' ";
                    }
                    strAction = IHDFormatSQL.FormatSQL(strAction, "T1.Action");
                }
                // This is built even for an empty action list. The Count > 0 check below keeps the
                // resulting " and ()" out of the query.
                strAction = " and (" + strAction + ")";

                // T2 is outer-joined on patient and visit, T3 is inner-joined on patient, and only
                // diagnosis type '1' is joined from T2.
                strSql = "select distinct {0},{1},{2},{3},{4},{5},{6} from {7},{8},{9} where {10}=" +
                            "{11}(+) and {12}={13}(+) and {14}={15} and {16} ='"+EscapeSqlValue(strWardCode)+"' and {17} ='" +EscapeSqlValue(strDeptCode)+"' and {18}(+)='1'";
                // Placeholders are replaced as plain text. Replacing "{1}" does not touch "{10}"
                // through "{18}", because those have a digit rather than a brace after "{1". The
                // order of {0} to {6} fixes the column positions read from each row below, and
                // "(+)" is Oracle's outer-join marker.
                strSql = strSql.Replace("{0}", "T3.NAME ");
                strSql = strSql.Replace("{1}", "T1.PATIENT_ID ");
                strSql = strSql.Replace("{2}", "T2.DIAGNOSIS_DESC ");
                strSql = strSql.Replace("{3}", "T2.DIAGNOSIS_TYPE ");
                strSql = strSql.Replace("{4}", "T1.ACTION ");
                strSql = strSql.Replace("{5}", "T3.IDENTITY ");
                strSql = strSql.Replace("{6}", "T1.LOG_DATE_TIME ");
                strSql = strSql.Replace("{7}", "ADT_LOG T1");
                strSql = strSql.Replace("{8}", "DIAGNOSIS T2");
                strSql = strSql.Replace("{9}", "PAT_MASTER_INDEX T3");
                strSql = strSql.Replace("{10}", "T1.PATIENT_ID ");
                strSql = strSql.Replace("{11}", "T2.PATIENT_ID ");
                strSql = strSql.Replace("{12}", "T1.VISIT_ID ");
                strSql = strSql.Replace("{13}", "T2.VISIT_ID ");
                strSql = strSql.Replace("{14}", "T3.PATIENT_ID ");
                strSql = strSql.Replace("{15}", "T1.PATIENT_ID ");
                strSql = strSql.Replace("{16}", "T1.WARD_CODE ");
                strSql = strSql.Replace("{17}", "T1.DEPT_CODE ");
                strSql = strSql.Replace("{18}", "T2.DIAGNOSIS_TYPE ");

                if (eListAction.Count > 0)
                {
                    strSql = strSql + strAction;
                }

                // Dates are written with DATE_TIME_FORMAT and parsed back by to_date with
                // 'yyyy-MM-dd hh24:mi:ss', so the two formats must agree. Both bounds are
                // inclusive.
                strSql = strSql + "" + IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStart.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.LOG_DATE_TIME");
                strSql = strSql + "" + IHDFormatSQL.FormatSQL(" and {0}<=to_date('" + dtEnd.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.LOG_DATE_TIME");
                // Rows come back ordered by log time, and the list keeps that order.
                strSql = strSql + IHDFormatSQL.FormatSQL(" order by {0}","T1.LOG_DATE_TIME");

                // The list is cleared before loading so the returned count covers only this query.
                // If Load throws, the caller is left with an empty list.
                clsListPatAdtLog.Clear();
                IList il = clsDAO.Load(strSql);
                // When the validator reports the result as null or empty, no rows are added and 0
                // is returned.
                if (!clsValidate.NullValueOfValidate(il))
                {
                    // Positions follow the select list: 0 name, 1 patient ID, 2 diagnosis
                    // description, 3 diagnosis type, 4 action, 5 identity, 6 log time.
                    foreach(object[] obj in il)
                    {
                        // These entity objects only hold the converted column values before they
                        // are copied into the IHDPatAdtLogDiag.
                        AdtLog adtlog = new AdtLog();
                        adtlog.Id = new AdtLogId();
                        Diagnosis diag = new Diagnosis();
                        diag.Id = new DiagnosisId();
                        PatMasterIndex patIndex = new PatMasterIndex();

                        patIndex.Name = DataTransactionMethod.GetStrValue(obj[0]);
                        adtlog.Id.PatientId = DataTransactionMethod.GetStrValue(obj[1]);
                        diag.DiagnosisDesc = DataTransactionMethod.GetStrValue(obj[2]);
                        diag.Id.DiagnosisType = DataTransactionMethod.GetStrValue(obj[3]);
                        adtlog.Id.Action = DataTransactionMethod.GetStrValue(obj[4]);
                        patIndex.Identity = DataTransactionMethod.GetStrValue(obj[5]);
                        // If GetDateTimeValue yields null, this cast to DateTime throws and the
                        // whole call fails with the wrapped exception.
                        adtlog.Id.LogDateTime = (DateTime)DataTransactionMethod.GetDateTimeValue(obj[6]);

                        IHDPatAdtLogDiag clsPatLog = new IHDPatAdtLogDiag();
                        // The first character of the action text is turned back into the enum, the
                        // reverse of the char cast used to build the filter.
                        clsPatLog.eAction = DataTransactionMethod.GetEnumValue<IHDEnumPatStatusChg>(DataTransactionMethod.GetCharValue(adtlog.Id.Action));
                        clsPatLog.strName = patIndex.Name;
                        clsPatLog.strDiagnosisDesc = diag.DiagnosisDesc;
                        // Because the diagnosis is outer-joined, a log row with no type-'1'
                        // diagnosis still appears, holding whatever GetStrValue and GetCharValue
                        // return for null columns.
                        clsPatLog.chDiagnosisType = DataTransactionMethod.GetCharValue(diag.Id.DiagnosisType);
                        clsPatLog.strPatientID = adtlog.Id.PatientId;
                        clsPatLog.strIdentity = patIndex.Identity;
                        clsPatLog.dtLogDateTime = adtlog.Id.LogDateTime;

                        clsListPatAdtLog.Add(clsPatLog);
                    }
                }
                iResult = clsListPatAdtLog.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                // This also catches the CIHDDBInvalidParamExp thrown above, so callers receive
                // every error as CIHDDBException.
                throw new CIHDDBException(ex);
            }
            return iResult;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted SQL literal; for example, a'b
        /// becomes a''b. Null is returned as null and turns into an empty literal when
        /// concatenated.
        /// </summary>
        private static string EscapeSqlValue(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }
        
        #endregion

    }
}
