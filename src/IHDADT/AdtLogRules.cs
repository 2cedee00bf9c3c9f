/*
 * Checks patient status-change (ADT) log requests, builds query text for them and hands it to
 * AdtLogDAO. Insert, delete and the search methods first ask the AdtLogValidate given to
 * SetValidate, so SetValidate must be called before them; a rejection throws a plain Exception
 * carrying the validator's message. Search filters are HQL over the AdtLog entity, with string
 * values quoted through EscapeValue, while the day-counting methods send Oracle SQL over the
 * ADT_LOG table. Any DAO or query failure is passed to AddLog and rethrown wrapped in
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;
using DataDeal;

namespace DataDeal.IHDADT
{
    /// <summary>
    /// 病人状态动作数据处理
    /// </summary>
    public class AdtLogRules : CIHDDBBase
    {
        private AdtLogDAO clsAdtLogDAO;
        /// <summary>
        /// Null until SetValidate is called, so the validated methods cannot run before that call.
        /// </summary>
        private AdtLogValidate clsAdtLogValidate;

        /// <summary>
        /// 病人状态动作数据处理的构造函数
        /// </summary>
        /// <param name="clsDAO">病人状态动作DAO</param>
        public AdtLogRules(AdtLogDAO clsDAO)
        {
            // The DAO is fixed at construction, while the validator is supplied separately through
            // SetValidate.
            clsAdtLogDAO = clsDAO;
        }

        /// <summary>
        /// 病人状态动作数据处理的设置校验器方法
        /// </summary>
        /// <param name="clsValidate">病人状态动作校验器</param>
        public void SetValidate(AdtLogValidate clsValidate)
        {
            clsAdtLogValidate = clsValidate;
        }

        /// <summary>
        /// 转义查询语句中的字符串值
        /// </summary>
        /// <param name="strValue">字符串值</param>
        /// <returns>转义后的字符串值</returns>
        private static string EscapeValue(string strValue)
        {
            // Doubles each single quote so that a'b becomes a''b and stays one quoted literal;
            // null passes through as null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 插入一条病人状态动作记录到信息表中
        /// </summary>
        /// <param name="clsPatAdtLog">病人状态动作的信息实体</param>
        /// <returns>成功插入返回1，失败则异常</returns>
        public int InsertPatAdtLog(IHDPatAdtLog clsPatAdtLog)
        {
            string strMessage = string.Empty;
            // A false result leaves the reason in strMessage, which is thrown below.
            if (clsAdtLogValidate.CompleteOfValidate(clsPatAdtLog, ref strMessage))
            {
                AdtLog tPAdtLog = new AdtLog();
                tPAdtLog.Id = new AdtLogId();
                // Casting the nullable enum to char? yields its one-character action code as a
                // string.
                tPAdtLog.Id.Action = ((char?)clsPatAdtLog.eAction).ToString();
                // Value throws if the time or visit number is unset, so both must be present by
                // this point.
                tPAdtLog.Id.LogDateTime = clsPatAdtLog.dtLogDateTime.Value;
                tPAdtLog.Id.PatientId = clsPatAdtLog.strPatientID;
                tPAdtLog.Id.VisitId = clsPatAdtLog.nVisitID.Value;
                tPAdtLog.Id.WardCode = clsPatAdtLog.strWardCode;
                // DeptCode is the only field set outside the composite key.
                tPAdtLog.DeptCode = clsPatAdtLog.strDeptCode;
                try
                {
                    clsAdtLogDAO.InsertPatAdtLog(tPAdtLog);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    // The original exception is logged first and then wrapped, so callers see one
                    // exception type for data failures.
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strMessage);
            }
            // Success always returns 1; every failure path throws instead.
            return 1;
        }

        /// <summary>
        /// 删除一条病人状态动作记录到信息表中
        /// </summary>
        /// <param name="clsPatAdtLog">病人状态动作的信息实体</param>
        /// <returns>成功删除返回1，失败则异常</returns>
        public int DeletePatAdtLog(IHDPatAdtLog clsPatAdtLog)
        {
            string strMessage = string.Empty;
            // Uses CompleteOfValidate1, a different check from the one on the insert path.
            if (clsAdtLogValidate.CompleteOfValidate1(clsPatAdtLog, ref strMessage))
            {
                // Matches one row on its full key: ward, patient, visit, time and action. The
                // visit number goes into the text unquoted, and the action goes in as one quoted
                // character.
                string strHql = "from {0} where {1} ='" + EscapeValue(clsPatAdtLog.strWardCode) + "' and {2} ='" + EscapeValue(clsPatAdtLog.strPatientID) + "' and {3} =" + clsPatAdtLog.nVisitID + " and {4} =TO_DATE('{5}','yyyy-MM-dd hh24:mi:ss') and {6} ='" + (char)clsPatAdtLog.eAction.Value + "'";
                // The time is formatted with DATE_TIME_FORMAT, which must
                // match the 'yyyy-MM-dd hh24:mi:ss' mask given to TO_DATE.
                strHql = IHDFormatSQL.FormatSQL(strHql, "AdtLog a", "a.Id.WardCode", "a.Id.PatientId", "a.Id.VisitId", "a.Id.LogDateTime", clsPatAdtLog.dtLogDateTime.Value.ToString(DATE_TIME_FORMAT), "a.Id.Action");
                try
                {
                    AdtLog tPAdtLog = clsAdtLogDAO.GetPatAdtLog(strHql);
                    // A row that is already gone is not an error; the method still returns 1.
                    if (null != tPAdtLog)
                    {
                        clsAdtLogDAO.DeletePatAdtLog(tPAdtLog);
                    }
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strMessage);
            }
            return 1;
        }

        /// <summary>
        /// 根据病人流水号、就诊次序号和状态动作查询出满足条件的病人状态动作的最近的一条有效记录
        /// </summary>
        /// <param name="strPatientID">病人流水号</param>
        /// <param name="nVisitID">就诊次序号</param>
        /// <param name="eListAction">状态动作列表</param>
        /// <param name="clsPatAdtLog">返回的病人状态信息实体</param>
        /// <returns>存在返回1，不存在返回0，异常则返回错误</returns>
        public int SearchPatAdtLog(string strPatientID, int nVisitID, IHDEnumPatStatusChgList eListAction, ref IHDPatAdtLog clsPatAdtLog)
        {
            // Stays 0 unless the DAO reports a match.
            int nReturn = 0;
            string strMessage = string.Empty;
            if (clsAdtLogValidate.CompleteOfValidate1(strPatientID, nVisitID, eListAction, ref strMessage))
            {
                string strCondition = string.Empty;
                string strHql = string.Empty;
                // FormatSQL runs on the whole string each pass, but earlier {0}s are already
                // filled, so only the new term changes; two action codes X and Y give "
                // a.Id.Action = 'X'  or a.Id.Action = 'Y' ".
                for (int i = 0; i < eListAction.Count; i++)
                {
                    if (i == 0)
                        strCondition += " {0} = '" + (char)eListAction[i] + "' ";
                    else
                        strCondition += " or {0} = '" + (char)eListAction[i] + "' ";
                    strCondition = IHDFormatSQL.FormatSQL(strCondition, "a.Id.Action");
                }
                // With an empty action list the action filter is dropped, and the query finds the
                // latest row of the whole visit.
                if (strCondition.Length > 0)
                {
                    // The subquery repeats the filter under alias b, hence the Replace, and finds
                    // the latest matching time; the outer query keeps rows at that time, so ties
                    // at the maximum all match.
                    strHql = "from {0} where {1} ='" + EscapeValue(strPatientID) + "' and {2} =" + nVisitID + " and (" + strCondition +
                        ") and {3} = (select max({4}) from {5}  where {6} ='" + EscapeValue(strPatientID) + "' and {7} =" + nVisitID + " and ("
                        + strCondition.Replace("a.Id.Action", "b.Id.Action") + ")) ";
                }
                else
                {
                    strHql = "from {0} where {1} ='" + EscapeValue(strPatientID) + "' and {2} =" + nVisitID + " and {3} = (select max({4}) from {5}  where {6} ='" + EscapeValue(strPatientID) + "' and {7} =" + nVisitID + ") ";
                }
                // Placeholders: {0} AdtLog a, {1} and {2} the outer patient and visit, {3} the
                // outer time compared with {4} under max, {5} AdtLog b, and {6} and {7} the inner
                // patient and visit.
                strHql = IHDFormatSQL.FormatSQL(strHql, "AdtLog a", "a.Id.PatientId", "a.Id.VisitId", "a.Id.LogDateTime", "b.Id.LogDateTime", "AdtLog b", "b.Id.PatientId", "b.Id.VisitId");
                // A null target is created so the DAO always has an object to fill.
                if (null == clsPatAdtLog)
                {
                    clsPatAdtLog = new IHDPatAdtLog();
                }
                try
                {
                    nReturn = clsAdtLogDAO.SearchPatAdtLog(strHql, ref clsPatAdtLog);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strMessage);
            }
            return nReturn;
        }

        /// <summary>
        /// 根据病人流水号、就诊次序号和状态动作查询出满足条件的病人状态动作表
        /// </summary>
        /// <param name="strPatientID">病人流水号</param>
        /// <param name="nVisitID">就诊次序号</param>
        /// <param name="eListAction">状态动作列表</param>
        /// <param name="clsListPatAdtLog">返回的病人状态信息列表</param>
        /// <returns>存在返回1，不存在返回0，异常则返回错误</returns>
        public int GetPatAdtLog(string strPatientID, int nVisitID, IHDEnumPatStatusChgList eListAction, ref IHDPatAdtLogList clsListPatAdtLog)
        {
            int nReturn = 0;
            string strMessage = string.Empty;
            if (clsAdtLogValidate.CompleteOfValidate1(strPatientID, nVisitID, eListAction, ref strMessage))
            {
                string strCondition = string.Empty;
                for (int i = 0; i < eListAction.Count; i++)
                {
                    if (i == 0)
                        strCondition += " {0} = '" + (char)eListAction[i] + "' ";
                    else
                        strCondition += " or {0} = '" + (char)eListAction[i] + "' ";
                    strCondition = IHDFormatSQL.FormatSQL(strCondition, "a.Id.Action");
                }
                // This is built even when the list is empty, where it would read " and ()", which
                // is why it is appended only for a non-empty list.
                strCondition = " and (" + strCondition + ")";
                // Unlike the overloads below, no time range or order by is added.
                string strHql = "from {0} where {1} ='" + EscapeValue(strPatientID) + "' and {2} =" + nVisitID;
                strHql = IHDFormatSQL.FormatSQL(strHql, "AdtLog a", "a.Id.PatientId", "a.Id.VisitId");
                if (eListAction.Count > 0)
                {
                    strHql += strCondition;
                }
                if (null == clsListPatAdtLog)
                {
                    clsListPatAdtLog = new IHDPatAdtLogList();
                }
                try
                {
                    nReturn = clsAdtLogDAO.GetPatAdtLog(strHql, ref clsListPatAdtLog);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strMessage);
            }
            return nReturn;
        }

        /// <summary> 
        /// 根据病人流水号、就诊次序号、状态动作和起始时间查询出病人状态动作表列表
        /// </summary>
        /// <param name="strPatientID">病人流水号</param>
        /// <param name="nVisitID">就诊次序号</param>
        /// <param name="eListAction">状态动作列表</param>
        /// <param name="dtStart">起始时间</param>
        /// <param name="dtEnd">截至时间</param>
        /// <param name="clsListPatAdtLog">返回的病人状态信息列表</param>
        /// <returns>存在返回1，不存在返回0，异常则返回错误</returns>
        public int GetPatAdtLog(string strPatientID, int nVisitID, IHDEnumPatStatusChgList eListAction, DateTime dtStart, DateTime dtEnd, ref IHDPatAdtLogList clsListPatAdtLog)
        {
            int nReturn = 0;
            string strMessage = string.Empty;
            if (clsAdtLogValidate.CompleteOfValidate1(strPatientID, nVisitID, eListAction, ref strMessage))
            {
                string strCondition = string.Empty;
                for (int i = 0; i < eListAction.Count; i++)
                {
                    if (i == 0)
                        strCondition += " {0} = '" + (char)eListAction[i] + "' ";
                    else
                        strCondition += " or {0} = '" + (char)eListAction[i] + "' ";
                    strCondition = IHDFormatSQL.FormatSQL(strCondition, "a.Id.Action");
                }
                strCondition = " and (" + strCondition + ")";
                string strHql = "from {0} where {1} ='" + EscapeValue(strPatientID) + "' and {2} =" + nVisitID;
                strHql = IHDFormatSQL.FormatSQL(strHql, "AdtLog a", "a.Id.PatientId", "a.Id.VisitId");
                if (eListAction.Count > 0)
                {
                    strHql += strCondition;
                }
                // Both ends of the range are inclusive and go through TO_DATE with the same mask;
                // the order by returns the rows oldest first.
                strHql += IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStart.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime");
                strHql += IHDFormatSQL.FormatSQL(" and {0}<=to_date('" + dtEnd.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime");
                strHql += IHDFormatSQL.FormatSQL(" order by {0}", "a.Id.LogDateTime");
                if (null == clsListPatAdtLog)
                {
                    clsListPatAdtLog = new IHDPatAdtLogList();
                }
                try
                {
                    nReturn = clsAdtLogDAO.GetPatAdtLog(strHql, ref clsListPatAdtLog);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strMessage);
            }
            return nReturn;
        }

        /// <summary>
        /// 根据病区编码、科室编码、状态动作和起始时间查询出病人状态动作表列表
        /// </summary>
        /// <param name="strWardCode">病区编码</param>
        /// <param name="strDeptCode">科室编码</param>
        /// <param name="eListAction">状态动作列表</param>
        /// <param name="dtStart">起始时间</param>
        /// <param name="dtEnd">截至时间</param>
        /// <param name="clsListPatAdtLog">返回的病人状态信息列表</param>
        /// <returns>存在返回1，不存在返回0，异常则返回错误</returns>
        public int GetPatAdtLog(string strWardCode, string strDeptCode, IHDEnumPatStatusChgList eListAction, DateTime dtStart, DateTime dtEnd, ref IHDPatAdtLogList clsListPatAdtLog)
        {
            int nReturn = 0;
            string strMessage = string.Empty;
            // Uses the ward-and-department validator overload rather than the patient one.
            if (clsAdtLogValidate.CompleteOfValidate(strWardCode, strDeptCode, eListAction, ref strMessage))
            {
                string strCondition = string.Empty;
                for (int i = 0; i < eListAction.Count; i++)
                {
                    if (i == 0)
                        strCondition += " {0} = '" + (char)eListAction[i] + "' ";
                    else
                        strCondition += " or {0} = '" + (char)eListAction[i] + "' ";
                    strCondition = IHDFormatSQL.FormatSQL(strCondition, "a.Id.Action");
                }
                strCondition = " and (" + strCondition + ")";
                string strHql = "from {0} where {1} ='" + EscapeValue(strWardCode) + "' and {2} ='" + EscapeValue(strDeptCode) + "'";
                strHql = IHDFormatSQL.FormatSQL(strHql, "AdtLog a", "a.Id.WardCode", "a.DeptCode");
                if (eListAction.Count > 0)
                {
                    strHql += strCondition;
                }
                // Same inclusive bounds and oldest-first order as the patient-based overload.
                strHql += IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStart.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime");
                strHql += IHDFormatSQL.FormatSQL(" and {0}<=to_date('" + dtEnd.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime");
                strHql += IHDFormatSQL.FormatSQL(" order by {0}", "a.Id.LogDateTime");
                if (null == clsListPatAdtLog)
                {
                    clsListPatAdtLog = new IHDPatAdtLogList();
                }
                try
                {
                    nReturn = clsAdtLogDAO.GetPatAdtLog(strHql, ref clsListPatAdtLog);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strMessage);
            }
            return nReturn;
        }

        /// <summary>
        /// 根据病区编码、科室编码、状态动作和起始时间查询出在科病人状态表列表
        /// </summary>
        /// <param name="strWardCode">病区编码</param>
        /// <param name="strDeptCode">科室编码</param>
        /// <param name="eListAction">状态动作列表</param>
        /// <param name="dtStart">起始时间</param>
        /// <param name="dtEnd">截至时间</param>
        /// <param name="clsListPatAdtLog">返回的病人状态信息列表</param>
        /// <returns>存在返回1，不存在返回0，异常则返回错误</returns>
        public int SearchInAdtLog(string strWardCode, string strDeptCode, IHDEnumPatStatusChgList eListAction, DateTime dtStart, DateTime dtEnd, ref IHDPatAdtLogDiagList clsListPatAdtLog)
        {
            int nReturn = 0;
            string strMessage = string.Empty;
            if (clsAdtLogValidate.CompleteOfValidate(strWardCode, strDeptCode, eListAction, ref strMessage))
            {
                string strCondition = string.Empty;
                for (int i = 0; i < eListAction.Count; i++)
                {
                    if (i == 0)
                        strCondition += " {0} = '" + (char)eListAction[i] + "' ";
                    else
                        strCondition += " or {0} = '" + (char)eListAction[i] + "' ";
                    strCondition = IHDFormatSQL.FormatSQL(strCondition, "a.Id.Action");
                }
                strCondition = " and (" + strCondition + ")";
                // Both codes are quoted and escaped; the department is a plain property
                // (a.DeptCode), not part of the key.
                string strHql = "from {0} where {1} ='" + EscapeValue(strWardCode) + "' and {2} ='" + EscapeValue(strDeptCode) + "'";
                strHql = IHDFormatSQL.FormatSQL(strHql, "AdtLog a", "a.Id.WardCode", "a.DeptCode");
                if (eListAction.Count > 0)
                {
                    strHql += strCondition;
                }
                strHql += IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStart.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime");
                strHql += IHDFormatSQL.FormatSQL(" and {0}<=to_date('" + dtEnd.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime");
                if (null == clsListPatAdtLog)
                {
                    clsListPatAdtLog = new IHDPatAdtLogDiagList();
                }
                try
                {
                    // Unlike GetPatAdtLog, no order by is added, and rows go into an
                    // IHDPatAdtLogDiagList through the DAO's SearchInAdtLog.
                    nReturn = clsAdtLogDAO.SearchInAdtLog(strHql, ref clsListPatAdtLog);
                }
                catch (Exception ex)
                {
                    AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strMessage);
            }
            return nReturn;
        }

        /// <summary>
        /// 根据病人流水号、就诊次序号和第一动作，摘要动作查询出病人状态动作表中的流水总次数
        /// </summary>
        /// <param name="strPatientId">病人流水号</param>
        /// <param name="nVisitId">就诊次序号</param>
        /// <param name="strFirstAction">第一动作</param>
        /// <param name="strLastAction">摘要动作</param>
        /// <returns>存在返回1，不存在返回0，异常则返回错误</returns>
        public int GetPatAdtLogCount(string strPatientId, int nVisitId, string strFirstAction, string strLastAction)
        {
            int nReturn = 0;
            try
            {
                // Checked inside the try, so a missing patient id is also logged and reaches the
                // caller wrapped in CIHDDBException.
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                // Counts the visit's rows whose action matches either code; the result is a row
                // count, not just 1 or 0, and the visit number is compared as a quoted value.
                string strHql = @"select count(*) from {0} where {1}='{4}' and {2}='{5}' and ({3}='{6}' or {3}='{7}')";
                strHql = IHDFormatSQL.FormatSQL(strHql, "AdtLog T1", "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.Action", EscapeValue(strPatientId), nVisitId, EscapeValue(strFirstAction), EscapeValue(strLastAction));
                // Whatever count the DAO reads is returned unchanged.
                nReturn = clsAdtLogDAO.GetPatAdtLogCount(strHql);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }

        #region 计算天数

        /// <summary>
        /// 偶数行的时间差之和
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="nVisitId"></param>
        /// <param name="strFirstAction"></param>
        /// <param name="strLastAction"></param>
        /// <returns></returns>
        public int GetPatAdtLogEvenCount(string strPatientId, int nVisitId, string strFirstAction, string strLastAction)
        {
            int nReturn = 0;
            // A first-action row contributes sysdate minus its time, and a last-action row
            // contributes its time minus sysdate, so sysdate cancels for matched pairs. For
            // example, a first action on day 1 and a last action on day 4 give (now − 1) + (4 −
            // now) = 3 days, while an unmatched first action adds the time up to now.
            string strFormat = "select sum(b-a) from (select decode({3},'{4}', log_date_time, sysdate) a,decode({3},'{5}', log_date_time, sysdate) b from {0} where ({3} = '{6}' or {3}= '{7}') and {1}='{8}' and {2}='{9}' order by log_date_time)";
            try
            {
                // Only the patient id is checked here; the action codes go into the query as
                // given.
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                // {4} and {6} take the first action, {5} and {7} the last action, and {8} and {9}
                // the patient and visit.
                strFormat = IHDFormatSQL.FormatSQL(strFormat, "ADT_LOG", "ADT_LOG.PATIENT_ID", "ADT_LOG.VISIT_ID", "ADT_LOG.ACTION", EscapeValue(strFirstAction), EscapeValue(strLastAction), EscapeValue(strFirstAction), EscapeValue(strLastAction), EscapeValue(strPatientId), nVisitId);
                nReturn = clsAdtLogDAO.GetPatAdtLogDays(strFormat);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }

        /// <summary>
        /// 奇数行的时间差之和
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="nVisitId"></param>
        /// <param name="count">行数总数</param>
        /// <param name="strFirstAction"></param>
        /// <param name="strLastAction"></param>
        /// <returns></returns>
        public int GetPatAdtLogOddCount(string strPatientId, int nVisitId, int count, string strFirstAction, string strLastAction)
        {
            int nReturn = 0;
            // Uses the same pairing as GetPatAdtLogEvenCount but sums only the rows before
            // position count in time order; count 5 keeps the first 4. The extra nesting is needed
            // because within a single query rownum is assigned before order by.
            string strFormat = "select sum(b - a) from (select * from (select decode({3}, '{4}', log_date_time, sysdate) a, decode({3}, '{5}', log_date_time, sysdate) b from {0} where ({3} = '{6}' or {3} = '{7}') and {1}='{8}' and {2}='{9}' order by log_date_time) where rownum < '{10}')";
            try
            {
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                // {10} receives count as a quoted literal, which Oracle compares with rownum.
                strFormat = IHDFormatSQL.FormatSQL(strFormat, "ADT_LOG", "ADT_LOG.PATIENT_ID", "ADT_LOG.VISIT_ID", "ADT_LOG.ACTION", EscapeValue(strFirstAction), EscapeValue(strLastAction), EscapeValue(strFirstAction), EscapeValue(strLastAction), EscapeValue(strPatientId), nVisitId, count);
                nReturn = clsAdtLogDAO.GetPatAdtLogDays(strFormat);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }

        /// <summary>
        /// 最后一次的时间差
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="nVisitId"></param>
        /// <param name="strFirstAction"></param>
        /// <param name="strLastAction"></param>
        /// <returns></returns>
        public int GetPatAdtLogLastCount(string strPatientId, int nVisitId, string strFirstAction, string strLastAction)
        {
            int nReturn = 0;
            // The first branch takes the first-action row at the visit's latest first-action time
            // and adds sysdate minus that time; union all then adds time minus sysdate for every
            // last-action row of the visit. With one last action, e.g. latest first action on day
            // 10 and last action on day 12, the sum is 2; with none, it is the days from the
            // latest first action to now.
            string strFormat = "select sum(b - a) from (select log_date_time a, sysdate b from {0} where {3} = '{4}' and log_date_time = (select max(log_date_time) from {0} where {3} = '{5}' and {1} = '{6}' and {2} = '{7}') and {1} ='{8}' and {2} ='{9}' union all select sysdate a, log_date_time b from {0} where {3} = '{10}' and {1} = '{11}' and {2} = '{12}')";
            try
            {
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                // Arguments follow the placeholders: the first action twice, patient and visit for
                // the subquery and then for the outer filter, and finally the last action with its
                // patient and visit.
                strFormat = IHDFormatSQL.FormatSQL(strFormat, "ADT_LOG", "ADT_LOG.PATIENT_ID", "ADT_LOG.VISIT_ID", "ADT_LOG.ACTION", EscapeValue(strFirstAction), EscapeValue(strFirstAction), EscapeValue(strPatientId), nVisitId, EscapeValue(strPatientId), nVisitId, EscapeValue(strLastAction), EscapeValue(strPatientId), nVisitId);
                nReturn = clsAdtLogDAO.GetPatAdtLogDays(strFormat);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }

        #endregion
    }
}
