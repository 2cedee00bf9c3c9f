/*
 * Builds Oracle SQL text for the activity index table ACT_INDEX, left-joined to HOSPITAL_INDEX on
 * hospital code, from the fields of a query object. It hands the finished statement to the
 * injected DAO's Load_forEHR, which fills the caller's list. One overload serves general activity
 * queries with many optional filters and a fixed sort. The other serves vital-sign queries, where
 * a flag changes how the start time is matched. SetValidate must be called before either query,
 * since both dereference clsValidate first, and any failure inside the try blocks is logged
 * through CIHDDBBase.AddLog and rethrown wrapped in CIHDDBException.
 */
using System;
using System.Text;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// 活动索引信息表管理-数据操作类
    /// </summary>
    public class IHDActIndexInfoRules : CIHDDBBase,IValidatenable<IHDActIndexInfoValidate>
    {
        /// <summary>
        /// The DAO that runs the built SQL; it is supplied by the constructor and never replaced.
        /// </summary>
        private IHDActIndexInfoDAO clsDAO;
        /// <summary>
        /// Validator used for the null check on the query object; it stays null until SetValidate
        /// is called.
        /// </summary>
        private IHDActIndexInfoValidate clsValidate;
        public IHDActIndexInfoRules(IHDActIndexInfoDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        #region IValidatenable 成员
        public void SetValidate(IHDActIndexInfoValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// 获取病历活动索引
        /// </summary>
        /// <param name="clsActQry">检索条件结构</param>
        /// <returns>返回活动索引列表</returns>
        public int GetActIndex_forEHR(EMRS.DataModel.IHDActQry clsActQry, ref EMRS.DataModel.IHDActIndexInfoList clsListActIndexInfo)
        {
            // This check sits before the try, so CIHDDBInvalidParamExp reaches the caller
            // unwrapped and unlogged, unlike errors raised inside the try.
            if (clsValidate.NullValueOfValidate(clsActQry))
                throw new CIHDDBInvalidParamExp("clsActQry");
            int nResult = 0;
            try
            {
                // "(+)" on the T2 side is Oracle's outer-join marker, so activity rows are kept
                // even when no HOSPITAL_INDEX row has the same hospital code; "1 = 1" lets every
                // later filter start with " and".
                string strFormat = "select * from {0},{1} where 1 = 1 and {2}={3}(+)";
                System.Text.StringBuilder strBSQL = new System.Text.StringBuilder();
                strBSQL.Append(IHDFormatSQL.FormatSQL(strFormat, "ACT_INDEX T1", "HOSPITAL_INDEX T2", "T1.HOSPITAL_CODE", "T2.HOSPITAL_CODE"));
                if (clsActQry.dtActTimeFrom != null)
                {
                    // Each date filter is spliced in as text for to_date, so the output of
                    // DATE_TIME_FORMAT has to match the 'yyyy-MM-dd hh24:mi:ss' mask or Oracle
                    // rejects the conversion.
                    string strActTimeFrom = clsActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT);
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + strActTimeFrom + "','yyyy-MM-dd hh24:mi:ss')", "T1.ACT_TIME"));
                }
                // Lower bounds use >= and upper bounds use <, so a From/To pair selects a
                // half-open range, and a row stamped exactly at the To value is left out.
                if (clsActQry.dtActTimeTo != null)
                {
                    string strActTimeTo = clsActQry.dtActTimeTo.Value.ToString(DATE_TIME_FORMAT);
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}<to_date('" + strActTimeTo + "','yyyy-MM-dd hh24:mi:ss')", "T1.ACT_TIME"));
                }
                if (clsActQry.dtModifyTimeFrom != null)
                {
                    string strModifyTimeFrom = clsActQry.dtModifyTimeFrom.Value.ToString(DATE_TIME_FORMAT);
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + strModifyTimeFrom + "','yyyy-MM-dd hh24:mi:ss')", "T1.ACT_LAST_MODIFY_TIME"));
                }
                if (clsActQry.dtModifyTimeTo != null)
                {
                    string strModifyTimeTo = clsActQry.dtModifyTimeTo.Value.ToString(DATE_TIME_FORMAT);
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}<to_date('" + strModifyTimeTo + "','yyyy-MM-dd hh24:mi:ss')", "T1.ACT_LAST_MODIFY_TIME"));
                }
                // String filters apply only when non-null and non-empty; an empty string means no
                // filter, not a match on empty.
                if (clsActQry.strObjectID != null && clsActQry.strObjectID != string.Empty)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.OBJECT_ID", clsActQry.strObjectID));
                }
                if (clsActQry.strActCode != null && clsActQry.strActCode != string.Empty)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ACT_CODE", clsActQry.strActCode));
                }
                if (clsActQry.strIndex1 != null && clsActQry.strIndex1 != string.Empty)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.INDEX1", clsActQry.strIndex1));
                }
                if (clsActQry.strIndex2 != null && clsActQry.strIndex2 != string.Empty)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.INDEX2", clsActQry.strIndex2));
                }
                if (clsActQry.strIndex3 != null && clsActQry.strIndex3 != string.Empty)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.INDEX3", clsActQry.strIndex3));
                }
                if (clsActQry.strActSubClassCode != null && clsActQry.strActSubClassCode != string.Empty)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ACT_SUBCLASS_CODE", clsActQry.strActSubClassCode));
                }
                // Numeric IDs are appended straight into the format string as their decimal text
                // rather than passed as placeholder arguments.
                if (clsActQry.nVisitID != null)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}=" + clsActQry.nVisitID, "T1.VISIT_ID"));
                }
                if (clsActQry.dtVisitDate != null)
                {
                    // The visit date is widened to the whole calendar day: a value at 15:30
                    // becomes midnight of that day up to, but excluding, midnight of the next day,
                    // so the time part of dtVisitDate is ignored.
                    string strVisitDate_from = clsActQry.dtVisitDate.Value.Date.ToString(DATE_TIME_FORMAT);
                    string strVisitDate_to = clsActQry.dtVisitDate.Value.Date.AddDays(1).ToString(DATE_TIME_FORMAT);
                    strBSQL.Append(" and T1.VISIT_DATE>=to_date('" + strVisitDate_from + "','yyyy-MM-dd hh24:mi:ss') and T1.VISIT_DATE<to_date('" + strVisitDate_to + "','yyyy-MM-dd hh24:mi:ss')");
                }
                if (clsActQry.strActStatusCode != null && clsActQry.strActStatusCode != string.Empty)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ACT_STATUS_CODE", clsActQry.strActStatusCode));
                }

                if (clsActQry.lActID != null)
                {
                    strBSQL.Append(IHDFormatSQL.FormatSQL(" and {0}=" + clsActQry.lActID, "T1.ACT_ID"));
                }
                // Sorting by ACT_ID after ACT_TIME gives rows that share the same activity time a
                // fixed order.
                strBSQL.Append(string.Format(" order by {0},{1}", "T1.ACT_TIME", "T1.ACT_ID"));
                // The DAO's return value becomes this method's result, and the list itself comes
                // back through the ref parameter.
                nResult = clsDAO.Load_forEHR(strBSQL.ToString(), ref clsListActIndexInfo);

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nResult;
        }

        /// <summary>
        /// 获取生命体征信息
        /// </summary>
        /// <param name="bol">是否获取实时体征数据</param>
        /// <param name="clsVitalSignActQry">生命体征信息查询器</param>
        /// <param name="clsListActIndexInfo">体征信息列表</param>
        /// <returns>成功</returns>
        public int GetActIndex_forEHR(bool bol, EMRS.DataModel.IHDActDetailQuery clsVitalSignActQry, ref EMRS.DataModel.IHDActIndexInfoList clsListActIndexInfo)
        {
            // Validation here is also outside the try; this overload adds no ORDER BY, so rows
            // come back in the order the database returns them.
            if (clsValidate.NullValueOfValidate(clsVitalSignActQry))
                throw new CIHDDBInvalidParamExp("clsVitalSignActQry");
            int nResult = 0;
            try
            {
                // No "1 = 1" is needed here because the join condition already follows WHERE.
                string strFormat = "select * from {0},{1} where {2}={3}(+) ";
                string strBSQL = IHDFormatSQL.FormatSQL(strFormat, "ACT_INDEX T1", "HOSPITAL_INDEX T2", "T1.HOSPITAL_CODE", "T2.HOSPITAL_CODE");
                if (clsVitalSignActQry.dtActTimeFrom != null)
                {
                    // With bol set, the start time selects activities still open at or after it:
                    // those whose ACT_END_TIME is later than dtActTimeFrom or not recorded.
                    // Without bol it is a plain lower bound on ACT_TIME. bol has no effect when
                    // dtActTimeFrom is null.
                    if (bol)
                    {
                        strBSQL = strBSQL + " and (T1.ACT_END_TIME>to_date('" + clsVitalSignActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') or T1.ACT_END_TIME is null)";
                    }
                    else
                    {
                        strBSQL += IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + clsVitalSignActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.ACT_TIME");
                    }
                }
                if (clsVitalSignActQry.dtActTimeTo != null)
                {
                    // The upper bound always applies to ACT_TIME, even when bol moved the lower
                    // bound to ACT_END_TIME. With bol, an activity must therefore start before
                    // dtActTimeTo and end after dtActTimeFrom or still be open.
                    strBSQL += IHDFormatSQL.FormatSQL(" and {0}<to_date('" + clsVitalSignActQry.dtActTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') ", "T1.ACT_TIME");

                }
                if (clsVitalSignActQry.strActCode != null && clsVitalSignActQry.strActCode != string.Empty)
                {
                    strBSQL += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ACT_CODE", clsVitalSignActQry.strActCode);
                }
                // Only this overload filters by ACT_KEYWORD; it has none of the index, visit-date,
                // visit-ID or act-ID filters of the general query.
                if (clsVitalSignActQry.strActKeyWord != null && clsVitalSignActQry.strActKeyWord != string.Empty)
                {
                    strBSQL += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ACT_KEYWORD", clsVitalSignActQry.strActKeyWord);
                }
                if (clsVitalSignActQry.strActStatusCode != null && clsVitalSignActQry.strActStatusCode != string.Empty)
                {
                    strBSQL += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ACT_STATUS_CODE", clsVitalSignActQry.strActStatusCode);
                }
                if (clsVitalSignActQry.strActSubClassCode != null && clsVitalSignActQry.strActSubClassCode != string.Empty)
                {
                    strBSQL += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ACT_SUBCLASS_CODE", clsVitalSignActQry.strActSubClassCode);

                }
                if (clsVitalSignActQry.strObjectID != null && clsVitalSignActQry.strObjectID != string.Empty)
                {
                    strBSQL += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.OBJECT_ID", clsVitalSignActQry.strObjectID);
                }
                nResult = clsDAO.Load_forEHR(strBSQL.ToString(), ref clsListActIndexInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nResult;
        }
    }
}
