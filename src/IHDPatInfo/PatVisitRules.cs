/*
 * Builds SQL text for patient-visit lookups and hands it to a PatVisitDAO to run: the highest
 * visit number for a patient, per-visit diagnosis rows with a count of related ACT_INDEX entries
 * (plus a variant that adds hospital columns), a ten-row summary of condition, nursing-level and
 * ICU/CCU durations, and one visit loaded by its composite key. Caller strings are quoted through
 * EscapeSql, and code lists through ToSqlInList, before they are concatenated into the statements.
 * Column and table names go to IHDFormatSQL.FormatSQL as arrays matched to numbered placeholders.
 * Each query method logs any exception through AddLog and rethrows it wrapped in CIHDDBException,
 * so the parameter checks also reach callers in that wrapped form. Results come back through ref
 * parameters plus an integer code from the DAO.
 */
using System;
using DataDeal;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDPatInfo
{
    public class PatVisitRules : CIHDDBBase, IValidatenable<PatVisitValidate>
    {
        /// <summary>
        /// Supplied by the constructor and never replaced; every query method hands its statement
        /// or key to it.
        /// </summary>
        private PatVisitDAO _DAO;
        private PatVisitValidate _Validate;

        public PatVisitRules(PatVisitDAO DAO)
        {
            _DAO = DAO;
        }

        #region 接口实现
        /// <summary>
        /// Keeps the validator the caller passes; a later call replaces the earlier one, and null
        /// is accepted.
        /// </summary>
        public void SetValidate(PatVisitValidate validateClass)
        {
            _Validate = validateClass;
        }

        /// <summary>
        /// 获取当前最大visitID
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <returns></returns>
        public int GetMaxVisitId(string strPatientId, ref int nVisitId)
        {
            // nRes starts at 0 but is replaced by the DAO's code on every path that returns
            // normally.
            int nRes = 0;
            try
            {
                // A null or empty patient id is rejected before any SQL is built; because the
                // throw sits inside the try, the caller gets it logged and wrapped in
                // CIHDDBException.
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }

                // The patient id is escaped and embedded as a quoted literal, so ab'c becomes
                // 'ab''c', while {0} to {2} stay as placeholders for the next step.
                string strSql = "SELECT MAX({0}) FROM {1} T where {2} = '" + EscapeSql(strPatientId) + "'";

                // The three names fill {0}, {1} and {2} in array order: the visit number to take
                // the maximum of, the entity queried, and the patient key compared with the
                // literal.
                strSql = IHDFormatSQL.FormatSQL(strSql, new string[] { "T.Id.VisitId", "PatVisit", "T.Id.PatientId" });

                // The DAO runs the text and writes the maximum into nVisitId; its return value
                // becomes this method's result.
                nRes = _DAO.GetMaxVisitId(strSql, ref nVisitId);

            }
            catch (Exception e)
            {
                // Every failure, including the parameter check above, is logged here once and then
                // wrapped for the caller.
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRes;
        }

        /// <summary>
        ///获取病人的诊断和就诊信息
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery">查询条件</param>
        /// <param name="clsListIHDVisitInfo">就诊信息列表</param>
        /// <returns></returns>
        public int GetPatVisitDiagnosis(IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, ref IHDVisitInfoList clsListIHDVisitInfo)
        {
            // Yields one row per distinct combination of the six grouped columns, so a visit with
            // acts of two different codes gives two rows; nCount is the number of non-null ACT_ID
            // values in each row's group.
            try
            {
                if (clsVisitAndDiagnoseQuery == null)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery");
                if (clsListIHDVisitInfo == null)
                    throw new CIHDDBInvalidParamExp("clsListIHDVisitInfo");
                // Diagnosis type and number are both required because each is written into the
                // statement; the patient id must also be non-empty.
                if (clsVisitAndDiagnoseQuery.eDiagnosisType == null)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery.eDiagnosisType");
                if (clsVisitAndDiagnoseQuery.nDiagnosisNo == null)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery.nDiagnosisNo");
                if (clsVisitAndDiagnoseQuery.strPatientID == null || clsVisitAndDiagnoseQuery.strPatientID == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery.strPatientID");

                // PAT_VISIT is the driving table and DIAGNOSIS, DEPT_DICT and ACT_INDEX are Oracle
                // (+) outer joins, so visits without matches still appear with NULL columns and
                // nCount 0. The (+) on the type and number filters keeps them inside the outer
                // join: a visit with no diagnosis of that type stays in the result with a NULL
                // description instead of being dropped. nDiagnosisNo goes in unquoted as a number.
                string strSql = "select  {0},{1},{2},{3},{4},{5}, count({6}) nCount from {7},{8},{9},{10} where {11}={12}(+) and {13}={14}(+) and {15}={16}(+) and {17}={18}(+) and {19}={20}(+) and {21}='" + EscapeSql(clsVisitAndDiagnoseQuery.strPatientID) + "' and {22}(+)='" + EscapeSql(Convert.ToString(clsVisitAndDiagnoseQuery.eDiagnosisType)) + "'  and {23}(+)=" + clsVisitAndDiagnoseQuery.nDiagnosisNo + " ";

                // The 24 names map to {0}-{23} by position: 0-5 selected columns, 6 the counted
                // ACT_ID, 7-10 the tables, 11-20 five join pairs (patient and visit to DIAGNOSIS,
                // admitting department to DEPT_DICT, patient via OBJECT_ID and visit to
                // ACT_INDEX), 21 the patient filter, 22-23 diagnosis type and number. Moving one
                // entry shifts every later placeholder.
                strSql = IHDFormatSQL.FormatSQL(strSql, new string[] {
                    "PAT_VISIT.VISIT_ID",
                    "PAT_VISIT.ADMISSION_DATE_TIME",
                                "DEPT_DICT.DEPT_NAME",
                                "DIAGNOSIS.DIAGNOSIS_DESC",
                                "PAT_VISIT.DISCHARGE_DATE_TIME",
                                "ACT_INDEX.ACT_CODE",
                                "ACT_INDEX.ACT_ID",
                                "DIAGNOSIS",
                                "DEPT_DICT",
                                "PAT_VISIT",
                                "ACT_INDEX",
                                "PAT_VISIT.PATIENT_ID",
                                "DIAGNOSIS.PATIENT_ID",
                                "PAT_VISIT.VISIT_ID",
                                "DIAGNOSIS.VISIT_ID",
                                "PAT_VISIT.DEPT_ADMISSION_TO",
                                "DEPT_DICT.DEPT_CODE",
                                "PAT_VISIT.PATIENT_ID",
                                "ACT_INDEX.OBJECT_ID",
                                "PAT_VISIT.VISIT_ID",
                                "ACT_INDEX.VISIT_ID",
                                "PAT_VISIT.PATIENT_ID",
                                "DIAGNOSIS.DIAGNOSIS_TYPE",
                                "DIAGNOSIS.DIAGNOSIS_NO"});
                // Optional act filters are added only for non-empty values and also carry (+), so
                // they limit which ACT_INDEX rows are counted rather than which visits appear.
                if (clsVisitAndDiagnoseQuery.strActStatusCode != null && clsVisitAndDiagnoseQuery.strActStatusCode != string.Empty)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}(+)='" + EscapeSql(clsVisitAndDiagnoseQuery.strActStatusCode) + "'", new string[] { "ACT_INDEX.ACT_STATUS_CODE" });
                }
                if (clsVisitAndDiagnoseQuery.strActSubClassCode != null && clsVisitAndDiagnoseQuery.strActSubClassCode != string.Empty)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}(+)='" + EscapeSql(clsVisitAndDiagnoseQuery.strActSubClassCode) + "'", new string[] { "ACT_INDEX.ACT_SUBCLASS_CODE" });
                }
                // GROUP BY has to follow every WHERE condition and list each non-aggregated
                // selected column; these six match the select list in a different order.
                strSql += IHDFormatSQL.FormatSQL(" group by {0},{1},{2},{3},{4},{5}", new string[]{
                    "PAT_VISIT.VISIT_ID","PAT_VISIT.ADMISSION_DATE_TIME","DEPT_DICT.DEPT_NAME","DIAGNOSIS.DIAGNOSIS_DESC",
                    "ACT_INDEX.ACT_CODE","PAT_VISIT.DISCHARGE_DATE_TIME"});
                // ORDER BY comes last and takes the column name directly through string.Format
                // instead of FormatSQL.
                strSql += string.Format(" order by {0}", "PAT_VISIT.VISIT_ID");
                // The query object goes along with the SQL, so the DAO also receives the original
                // filter values.
                return _DAO.GetPatVisitDiagnosis(clsVisitAndDiagnoseQuery, strSql, ref clsListIHDVisitInfo);


            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            finally
            {

            }
        }
        /// <summary>
        ///获取病人的诊断和就诊信息
        /// </summary>
        /// <param name="clsVisitAndDiagnoseQuery">查询条件</param>
        /// <param name="clsListIHDVisitInfo">就诊信息列表</param>
        /// <returns></returns>
        public int GetPatVisitDiagnosis_forCDR(IHDVisitAndDiagnoseQuery clsVisitAndDiagnoseQuery, ref IHDVisitInfoList clsListIHDVisitInfo)
        {
            // Same query as GetPatVisitDiagnosis without the discharge time and with the act's
            // hospital code and the HOSPITAL_INDEX alias added, so rows are also split by
            // hospital; the DAO's forCDR method fills the list.
            try
            {
                if (clsVisitAndDiagnoseQuery == null)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery");
                if (clsListIHDVisitInfo == null)
                    throw new CIHDDBInvalidParamExp("clsListIHDVisitInfo");
                if (clsVisitAndDiagnoseQuery.eDiagnosisType == null)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery.eDiagnosisType");
                if (clsVisitAndDiagnoseQuery.nDiagnosisNo == null)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery.nDiagnosisNo");
                if (clsVisitAndDiagnoseQuery.strPatientID == null || clsVisitAndDiagnoseQuery.strPatientID == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsVisitAndDiagnoseQuery.strPatientID");

                // The extra condition {26}={27}(+) outer-joins HOSPITAL_INDEX to ACT_INDEX on
                // hospital code, so the alias is NULL when a visit has no act or the code has no
                // hospital entry; the other conditions match the non-CDR query.
                string strSql = "select  {0},{1},{2},{3},{4},{5},{6},count({7}) nCount from {8},{9},{10},{11},{12} where {13}={14}(+) and {15}={16}(+) and {17}={18}(+) and {19}={20}(+) and {21}={22}(+) and {23}='" + EscapeSql(clsVisitAndDiagnoseQuery.strPatientID) + "' and {24}(+)='" + EscapeSql(Convert.ToString(clsVisitAndDiagnoseQuery.eDiagnosisType)) + "' and {25}(+)=" + clsVisitAndDiagnoseQuery.nDiagnosisNo + " and {26}={27}(+)";

                // The 28 names fill {0}-{27}: 0-6 selected columns, 7 the counted ACT_ID, 8-12 the
                // five tables, 13-22 the same five join pairs as before, 23-25 patient, diagnosis
                // type and number filters, 26-27 the hospital join.
                strSql = IHDFormatSQL.FormatSQL(strSql, new string[] {
                    "PAT_VISIT.VISIT_ID",
                                "PAT_VISIT.ADMISSION_DATE_TIME",
                                "DEPT_DICT.DEPT_NAME",
                                "DIAGNOSIS.DIAGNOSIS_DESC",
                                "ACT_INDEX.HOSPITAL_CODE",
                                "HOSPITAL_INDEX.HOSPITAL_ALIAS",
                                "ACT_INDEX.ACT_CODE",
                                "ACT_INDEX.ACT_ID",
                                "DIAGNOSIS",
                                "DEPT_DICT",
                                "PAT_VISIT",
                                "ACT_INDEX",
                                "HOSPITAL_INDEX",
                                "PAT_VISIT.PATIENT_ID",
                                "DIAGNOSIS.PATIENT_ID",
                                "PAT_VISIT.VISIT_ID",
                                "DIAGNOSIS.VISIT_ID",
                                "PAT_VISIT.DEPT_ADMISSION_TO",
                                "DEPT_DICT.DEPT_CODE",
                                "PAT_VISIT.PATIENT_ID",
                                "ACT_INDEX.OBJECT_ID",
                                "PAT_VISIT.VISIT_ID",
                                "ACT_INDEX.VISIT_ID",
                                "PAT_VISIT.PATIENT_ID",
                                "DIAGNOSIS.DIAGNOSIS_TYPE",
                                "DIAGNOSIS.DIAGNOSIS_NO",
                                "ACT_INDEX.HOSPITAL_CODE",
                                "HOSPITAL_INDEX.HOSPITAL_CODE"});
                if (clsVisitAndDiagnoseQuery.strActStatusCode != null && clsVisitAndDiagnoseQuery.strActStatusCode != string.Empty)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}(+)='" + EscapeSql(clsVisitAndDiagnoseQuery.strActStatusCode) + "'", new string[] { "ACT_INDEX.ACT_STATUS_CODE" });
                }
                if (clsVisitAndDiagnoseQuery.strActSubClassCode != null && clsVisitAndDiagnoseQuery.strActSubClassCode != string.Empty)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}(+)='" + EscapeSql(clsVisitAndDiagnoseQuery.strActSubClassCode) + "'", new string[] { "ACT_INDEX.ACT_SUBCLASS_CODE" });
                }
                // The seven grouped columns match the seven selected ones; dropping one would make
                // Oracle reject the statement.
                strSql += IHDFormatSQL.FormatSQL(" group by {0},{1},{2},{3},{4},{5},{6}", new string[]{
                    "PAT_VISIT.VISIT_ID","PAT_VISIT.ADMISSION_DATE_TIME","DEPT_DICT.DEPT_NAME","DIAGNOSIS.DIAGNOSIS_DESC",
                    "ACT_INDEX.ACT_CODE","ACT_INDEX.HOSPITAL_CODE","HOSPITAL_INDEX.HOSPITAL_ALIAS"});
                strSql += string.Format(" order by {0}", "PAT_VISIT.VISIT_ID");
                return _DAO.GetPatVisitDiagnosis_forCDR(clsVisitAndDiagnoseQuery, strSql, ref clsListIHDVisitInfo);


            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            finally
            {

            }
        }
        /// <summary>
        ///自动生成病程记录病情变化情况：病危、病重、护理等级、转科等级等时间
        /// </summary>
        /// <param name="clsAutoGetSummaryInfoQry">查询条件</param>
        /// <param name="clsAutoGetSummaryInfoList">病情变化ds</param>
        /// <returns>-1是没有查到相关数据，1是成功</returns>
        public Int32 AutoGetSummaryInfo(IHDAutoGetSummaryInfoQry clsAutoGetSummaryInfoQry, ref IHDAutoGetSummaryInfoList clsAutoGetSummaryInfoList)
        {
            // Builds one UNION of ten single-row aggregates for one patient and visit, each tagged
            // by a fixed label in strInfoFlag with a number in nInfoValue, then lets the DAO fill
            // clsAutoGetSummaryInfoList and returns its code.
            try
            {
                // The query's patient id must be non-empty and the output list non-null before any
                // text is built.
                if (clsAutoGetSummaryInfoQry.strPatientID == null || clsAutoGetSummaryInfoQry.strPatientID == string.Empty)
                    throw new CIHDDBInvalidParamExp("clsAutoGetSummaryInfoQry.strPatientID");
                if (clsAutoGetSummaryInfoList == null)
                    throw new CIHDDBInvalidParamExp("clsAutoGetSummaryInfoList");

                // Only the patient id is a string literal and needs escaping; nVisitID is nullable
                // and is concatenated unquoted as number text.
                string strPatientId = EscapeSql(clsAutoGetSummaryInfoQry.strPatientID);
                int? nVisitID = clsAutoGetSummaryInfoQry.nVisitID;
                // Each configured list of codes is turned into a quoted IN list before it is
                // placed into the statement. An empty list becomes NULL and matches no rows.
                string strTJHLOrderCodes = ToSqlInList(clsAutoGetSummaryInfoQry.strTJHLOrderCodes);
                string strYJHLOrderCodes = ToSqlInList(clsAutoGetSummaryInfoQry.strYJHLOrderCodes);
                string strEJHLOrderCodes = ToSqlInList(clsAutoGetSummaryInfoQry.strEJHLOrderCodes);
                string strSJHLOrderCodes = ToSqlInList(clsAutoGetSummaryInfoQry.strSJHLOrderCodes);
                string strICUDeptCodes = ToSqlInList(clsAutoGetSummaryInfoQry.strICUDeptCodes);
                string strCCUDeptCodes = ToSqlInList(clsAutoGetSummaryInfoQry.strCCUDeptCodes);

                string strSql = "select '病危记录' strInfoFlag, count(*)  nInfoValue  from adt_log where (action = 'A' or action = 'I') and visit_id =  " + nVisitID + "and patient_id = '" + strPatientId + "'" +
                                "union select '病危天数' strInfoFlag, sum(b - a) nInfoValue from (select decode(Action, 'A', log_date_time, sysdate) a, decode(Action, 'I', log_date_time, sysdate) b from adt_log where (action = 'A' or action = 'I') and visit_id = " + nVisitID + "and patient_id = '" + strPatientId + "'" + "order by log_date_time) " +
                                "union select  '病重记录' strInfoFlag, count(*)   nInfoValue  from adt_log  where (action = 'B' or action = 'J')  and visit_id = " + nVisitID + "and patient_id = '" + strPatientId + "'" +
                                "union select '病重天数' strInfoFlag, sum(b - a)  nInfoValue from (select decode(Action, 'B', log_date_time, sysdate) a, decode(Action, 'J', log_date_time, sysdate) b from adt_log where (action = 'B' or action = 'J') and visit_id = " + nVisitID + "and patient_id = '" + strPatientId + "'" + "order by log_date_time) " +
                                "union select  '特级护理' strInfoFlag, sum(nvl(stop_date_time,nvl(discharge_date_time,sysdate)) - start_date_time)  nInfoValue from orders a,pat_visit b where a.visit_id = b.visit_id and a.patient_id = b.patient_id and order_code in ( " + strTJHLOrderCodes + " ) and a.order_status in ('2','3') and a.visit_id = " + nVisitID + "and a.patient_id = '" + strPatientId + "'" +
                                "union select  '一级护理' strInfoFlag, sum(nvl(stop_date_time,nvl(discharge_date_time,sysdate)) - start_date_time)  nInfoValue from orders a,pat_visit b where a.visit_id = b.visit_id and a.patient_id = b.patient_id and order_code in ( " + strYJHLOrderCodes + ") and a.order_status in ('2','3') and a.visit_id = " + nVisitID + "and a.patient_id = '" + strPatientId + "'" +
                                "union select  '二级护理' strInfoFlag, sum(nvl(stop_date_time,nvl(discharge_date_time,sysdate)) - start_date_time)  nInfoValue from orders a,pat_visit b where a.visit_id = b.visit_id and a.patient_id = b.patient_id and order_code in ( " + strEJHLOrderCodes + " ) and a.order_status in ('2','3') and a.visit_id = " + nVisitID + "and a.patient_id = '" + strPatientId + "'" +
                                "union select  '三级护理' strInfoFlag, sum(nvl(stop_date_time,nvl(discharge_date_time,sysdate)) - start_date_time)  nInfoValue from orders a,pat_visit b where a.visit_id = b.visit_id and a.patient_id = b.patient_id and order_code in ( " + strSJHLOrderCodes + " ) and a.order_status in ('2','3') and a.visit_id = " + nVisitID + "and a.patient_id = '" + strPatientId + "'" +
                                "union select 'ICU' strInfoFlag, sum(nvl(discharge_date_time,sysdate) - admission_date_time) nInfoValue from transfer where dept_stayed in ( " + strICUDeptCodes + " ) and visit_id = " + nVisitID + "and patient_id = '" + strPatientId + "'" +
                                "union select 'CCU' strInfoFlag, sum(nvl(discharge_date_time,sysdate) - admission_date_time) nInfoValue from transfer where dept_stayed in ( " + strCCUDeptCodes + " ) and visit_id = " + nVisitID + "and patient_id = '" + strPatientId + "'";
                // Each branch is an aggregate without GROUP BY, so it yields a row even when
                // nothing matches (count 0, sum NULL), and the distinct labels keep UNION from
                // merging any of the ten rows.
                return _DAO.AutoGetSummaryInfo(strSql, ref clsAutoGetSummaryInfoList);

            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            finally
            {

            }
        }


        /// <summary>
        /// 获取病患就诊信息
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <param name="nVisitId">就诊次数</param>
        /// <param name="patVisit">就诊信息</param>
        /// <returns>1-成功 0-未找到</returns>
        public int getPatVisitInfo(string strPatientId, int nVisitId, ref PatVisit patVisit)
        {
            // Returns 1 when the DAO loads an object for the key and 0 when it returns null.
            int response = 0;
            try
            {
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                PatVisitId patVisitId = new PatVisitId();
                patVisitId.PatientId = strPatientId;
                patVisitId.VisitId = nVisitId;

                // A fresh composite key is built on each call, and the loaded result replaces
                // whatever object the caller passed in, even when it is null.
                patVisit = _DAO.load(patVisitId);
                if (patVisit != null)
                {
                    response = 1;
                }
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return response;
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="strValue">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSql(string strValue)
        {
            // Doubling each single quote keeps a value inside one SQL string literal: ab'c becomes
            // ab''c. Null passes through unchanged, and concatenating it adds empty text.
            return strValue == null ? strValue : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的代码列表转换为SQL IN列表（每项加单引号并转义）
        /// </summary>
        /// <param name="strCodes">逗号分隔的代码，可带或不带单引号</param>
        /// <returns>IN列表内容</returns>
        private static string ToSqlInList(string strCodes)
        {
            // Null, empty or all-whitespace input yields NULL, which matches no rows, and no
            // quoted items are built from it.
            if (string.IsNullOrWhiteSpace(strCodes))
                return "NULL";
            // Each comma-separated item is trimmed, stripped of one pair of surrounding quotes
            // with doubled quotes inside undone, then escaped and quoted again; stripping first
            // keeps an already quoted item from being escaped twice. Example: a, 'b' ,'c''d' gives
            // 'a','b','c''d'.
            string[] items = strCodes.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // Items shorter than two characters, or quoted on one side only, are kept as they
                // are and just escaped, so a lone ' becomes ''''.
                if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items[i] = "'" + EscapeSql(item) + "'";
            }
            // The joined items go between the parentheses of an IN clause, such as order_code in (
            // 'a','b' ).
            return string.Join(",", items);
        }
    }
}
