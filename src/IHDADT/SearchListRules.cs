/*
 * Builds Oracle SQL text for patient lists and checks over the admission, transfer, order, billing
 * and ADT log tables. It hands each statement to the SearchListDAO given at construction and
 * returns what the DAO reports. Column and table names are filled into IHDFormatSQL.FormatSQL
 * placeholders, while patient, ward, department and sex values are spliced in as quoted literals
 * after EscapeSqlValue. The three methods that take a query object first run the validator set by
 * SetValidate, so SetValidate must be called before them. Validation failures surface as a plain
 * Exception; failures inside the try blocks are logged through CIHDDBBase.AddLog and rethrown
 * wrapped in CIHDDBException.
 */
using System;


namespace DataDeal.IHDADT
{
    /// <summary>
    /// 病人查询表规则类
    /// </summary>
    public class SearchListRules : CIHDDBBase
    {
        /// <summary>
        /// 病人查询表数据操作
        /// </summary>
        private SearchListDAO clsSearchListDAO;


        /// <summary>
        /// 病人查询表验证
        /// </summary>
        private SearchListValidate clsSearchListValidate;

        #region     构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="clsDAO"></param>
        public SearchListRules(SearchListDAO clsDAO)
        {
            // Only the DAO is taken here; the validator arrives later through SetValidate.
            this.clsSearchListDAO = clsDAO;

        }
        #endregion      构造函数

        #region     公有方法
        /// <summary>
        /// 设置病人查询表验证
        /// </summary>
        /// <param name="clsValidate"></param>
        public void SetValidate(SearchListValidate clsValidate)
        {
            // Only SearchAdmitingPatList, SearchTransferingPatList and GetPatTransferInfoList read
            // this validator, so it must be set before any of them runs.
            this.clsSearchListValidate = clsValidate;
        }

        #endregion      公有方法
        #region     公有方法
        /// <summary>
        /// 查询住院登记病人列表
        /// </summary>
        /// <param name="clsADTPatQry"></param>
        /// <param name="clsListADTPat"></param>
        /// <returns></returns>
        public int SearchAdmitingPatList(EMRS.DataModel.IHDADTPatQry clsADTPatQry, ref EMRS.DataModel.IHDADTPatList clsListADTPat)
        {
            int nCount = 0;
            string strError = string.Empty;

            // Validation runs outside the try block, so a failed check reaches the caller as a
            // plain Exception carrying strError and is not logged.
            if (clsSearchListValidate.CompleteOfValidate(clsADTPatQry, ref strError))
            {

                // The (+) makes DEPT_VS_WARD the outer side of its join to DEPT_DICT, so a target
                // department with no ward mapping still gives a row with a null WARD_CODE. The
                // last condition keeps only rows whose DEPT_TRANSFERED_FROM is null.
                string strSql = "select {0},{1},{2},{3},{4} from {5},{6},{7},{8} where {9}(+)= {10} and {11}= {12}  and {13} = {14} and {15} is null ";

                // Arguments follow placeholder order {0} to {15}: five selected columns, four
                // tables, then the join and null-check columns.
                strSql = IHDFormatSQL.FormatSQL(strSql, "PAT_MASTER_INDEX.NAME ", "PAT_MASTER_INDEX.PATIENT_ID ", "PATS_IN_TRANSFERRING.DEPT_TRANSFERED_TO ", "DEPT_VS_WARD.WARD_CODE ", "DEPT_DICT.DEPT_NAME ", "PAT_MASTER_INDEX", "PATS_IN_TRANSFERRING", "DEPT_VS_WARD", "DEPT_DICT", "DEPT_VS_WARD.DEPT_CODE ", "DEPT_DICT.DEPT_CODE ", "PAT_MASTER_INDEX.PATIENT_ID ", "PATS_IN_TRANSFERRING.PATIENT_ID ", "PATS_IN_TRANSFERRING.DEPT_TRANSFERED_TO ", "DEPT_DICT.DEPT_CODE ", "PATS_IN_TRANSFERRING.DEPT_TRANSFERED_FROM ");

				// A null or empty department list adds no department filter; otherwise the clause
				// from FormatListSQL restricts DEPT_TRANSFERED_TO to the listed codes.
				if (clsADTPatQry.strListDeptCode != null && clsADTPatQry.strListDeptCode.Count > 0)
                {
                    strSql += IHDFormatSQL.FormatListSQL("PATS_IN_TRANSFERRING.DEPT_TRANSFERED_TO", clsADTPatQry.strListDeptCode);
                }

                // The patient ID is quoted as a literal after EscapeSqlValue doubles its single
                // quotes, e.g. ab'c is written as 'ab''c'.
                if (clsADTPatQry.strPatID != null && clsADTPatQry.strPatID != string.Empty)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0} = ", "PATS_IN_TRANSFERRING.PATIENT_ID") + "'" + EscapeSqlValue(clsADTPatQry.strPatID) + "' ";
                }

                // The caller may pass a null list; a new one is created and handed back through
                // the ref parameter.
                if (clsListADTPat == null)
                {
                    clsListADTPat = new EMRS.DataModel.IHDADTPatList();
                }

                try
                {

                    // The DAO runs the finished SQL and fills clsListADTPat; its return value
                    // becomes this method's result.
                    nCount = clsSearchListDAO.SearchAdmitingPatList(strSql, ref clsListADTPat);
                }
                catch (Exception ex)
                {
                    // DAO failures are logged first, then reach the caller as a CIHDDBException
                    // wrapping the original.
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strError);
            }

            return nCount;
        }

        /// <summary>
        /// 查询转科登记病人列表
        /// </summary>
        /// <param name="clsADTPatQry"></param>
        /// <param name="clsListADTPat"></param>
        /// <returns></returns>
        public int SearchTransferingPatList(EMRS.DataModel.IHDADTPatQry clsADTPatQry, ref EMRS.DataModel.IHDADTPatList clsListADTPat)
        {
            int nCount = 0;
            string strError = string.Empty;

            if (clsSearchListValidate.CompleteOfValidate(clsADTPatQry, ref strError))
            {

                // DEPT_DICT is joined twice: alias A resolves DEPT_TRANSFERED_FROM and alias B
                // resolves DEPT_TRANSFERED_TO, renamed DEPT_NAME_TO to tell the two names apart.
                // Both are inner joins, so a transfer whose from or to code is missing in
                // DEPT_DICT returns no row. nAge is whole years: a birth date 30 months ago gives
                // 30/12 = 2.5, which trunc makes 2.
                string strSql = "select {0},{1},{2},{3},{4},{5},{6} as DEPT_NAME_TO, {7},{8},{9},trunc(months_between(sysdate,{10})/12) nAge from {11},{12},{13},{14} where {15} = {16} and {17} = {18} and {19} = {20} ";


                // DATE_OF_BIRTH is listed twice: once as a selected column ({7}) and once as the
                // input to the age expression ({10}).
                strSql = IHDFormatSQL.FormatSQL(strSql, "PAT_MASTER_INDEX.NAME", "PAT_MASTER_INDEX.PATIENT_ID", "PATS_IN_TRANSFERRING.DEPT_TRANSFERED_TO", "PATS_IN_TRANSFERRING.DEPT_TRANSFERED_FROM", "PATS_IN_TRANSFERRING.TRANSFER_DATE_TIME", "DEPT_DICT_A.DEPT_NAME", "DEPT_DICT_B.DEPT_NAME", "PAT_MASTER_INDEX.DATE_OF_BIRTH", "PAT_MASTER_INDEX.SEX", "PAT_MASTER_INDEX.INP_NO", "PAT_MASTER_INDEX.DATE_OF_BIRTH", "PAT_MASTER_INDEX", "PATS_IN_TRANSFERRING", "DEPT_DICT DEPT_DICT_A", "DEPT_DICT DEPT_DICT_B", "PATS_IN_TRANSFERRING.DEPT_TRANSFERED_FROM", "DEPT_DICT_A.DEPT_CODE", "PATS_IN_TRANSFERRING.DEPT_TRANSFERED_TO", "DEPT_DICT_B.DEPT_CODE", "PAT_MASTER_INDEX.PATIENT_ID", "PATS_IN_TRANSFERRING.PATIENT_ID");
                
                // Unlike the admission list, there is no null check on DEPT_TRANSFERED_FROM; the
                // optional department and patient filters work the same way.
                if (clsADTPatQry.strListDeptCode != null && clsADTPatQry.strListDeptCode.Count > 0)
                {
                    strSql += IHDFormatSQL.FormatListSQL("PATS_IN_TRANSFERRING.DEPT_TRANSFERED_TO", clsADTPatQry.strListDeptCode);
                }

                if (clsADTPatQry.strPatID != null && clsADTPatQry.strPatID != string.Empty)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0} = ", "PATS_IN_TRANSFERRING.PATIENT_ID") + "'" + EscapeSqlValue(clsADTPatQry.strPatID) + "' ";
                }

                if (clsListADTPat == null)
                {
                    clsListADTPat = new EMRS.DataModel.IHDADTPatList();
                }

                try
                {

                    // The result count and the filled list come from the DAO.
                    nCount = clsSearchListDAO.SearchTransferingPatList(strSql, ref clsListADTPat);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strError);
            }

            return nCount;
        }

        /// <summary>
        /// 查询病区对应科室转科列表
        /// </summary>
        /// <param name="clsPatTransferQry"></param>
        /// <param name="clsListPatTransferInfo"></param>
        /// <returns></returns>
        public int GetPatTransferInfoList(EMRS.DataModel.IHDPatTransferQry clsPatTransferQry, ref EMRS.DataModel.IHDPatTransferInfoList clsListPatTransferInfo)
        {

            int nCount = 0;
            string strError = string.Empty;

            // This validator overload checks the transfer query object; a failure again bypasses
            // logging.
            if (clsSearchListValidate.CompleteOfValidate(clsPatTransferQry, ref strError))
            {
                // Dept1 is an inner join on DEPT_STAYED, while Dept2 carries the (+) on
                // DEPT_TRANSFERED_TO. A transfer row whose target code has no DEPT_DICT entry,
                // including a null code, is therefore still returned with a null t2. The patient
                // ID is escaped and quoted; nVisitId is appended as text without quotes.
                string strSql = "select {0},{1},{2},{3},{4},{5},{6},{7} ,{8}  "
                    + "from {9},{10},{11} where {12}={13} and {14}={15}(+) and {16}='" + EscapeSqlValue(clsPatTransferQry.strPatientId) + "' and {17}=" + clsPatTransferQry.nVisitId;

                // Names are schema-qualified (MEDREC, COMM), and the two DEPT_NAME columns get the
                // aliases t1 and t2.
                strSql = IHDFormatSQL.FormatSQL(strSql, "MEDREC.TRANSFER.ADMISSION_DATE_TIME ", "MEDREC.TRANSFER.DEPT_STAYED ", "MEDREC.TRANSFER.DEPT_TRANSFERED_TO ", "MEDREC.TRANSFER.DISCHARGE_DATE_TIME ",
                    "MEDREC.TRANSFER.DOCTOR_IN_CHARGE ", "MEDREC.TRANSFER.PATIENT_ID ", "MEDREC.TRANSFER.VISIT_ID ", "Dept1.DEPT_NAME t1 ", "Dept2.DEPT_NAME t2 ", "MEDREC.TRANSFER",
                    "COMM.DEPT_DICT Dept1", "COMM.DEPT_DICT Dept2", "MEDREC.TRANSFER.DEPT_STAYED ", "Dept1.DEPT_CODE ", "MEDREC.TRANSFER.DEPT_TRANSFERED_TO ", "Dept2.DEPT_CODE ", 
                    "MEDREC.TRANSFER.PATIENT_ID ", "MEDREC.TRANSFER.VISIT_ID ");

                // A null list from the caller is replaced with a new one and returned through the
                // ref parameter.
                if (clsListPatTransferInfo == null)
                {
                    clsListPatTransferInfo = new EMRS.DataModel.IHDPatTransferInfoList();
                }

                try
                {
                    nCount = clsSearchListDAO.GetPatTransferInfoList(strSql, ref clsListPatTransferInfo);
                }
                catch (Exception ex)
                {
                    CIHDDBBase.AddLog(ex);
                    throw new CIHDDBException(ex);
                }
            }
            else
            {
                throw new Exception(strError);
            }

            return nCount;
        }

        /// <summary>
        /// 判断病人是否已写临时医嘱
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="nVisitID"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public int IsCanCancelTransOrder(string strPatientID, int nVisitID, ref int nCount)
        {
            int nRet = 0;

            try
            {
                // This check sits inside the try, so a missing patient ID is logged and reaches
                // the caller wrapped in CIHDDBException.
                if (strPatientID == null || strPatientID == string.Empty)
                    throw new CIHDDBInvalidParamExp("strPatientID");

                // Escaped once and reused in all three places the patient ID appears.
                string strSafePatientID = EscapeSqlValue(strPatientID);

                // Counts this visit's orders entered at or after the latest ADT_LOG time for the
                // patient with ACTION 'C' or 'D'. The innermost max finds that time and the middle
                // subquery returns the matching LOG_DATE_TIME. The log subqueries are not limited
                // to the visit. With no such log entry the subquery yields null, no comparison is
                // true and the count is 0.
                string strSql = "select count(*) from {0} where {1}='" + strSafePatientID
					+ "' and {2}=" + nVisitID
                    + " and {3}>=(select {4} from {5} where {6}='" + strSafePatientID
                    + "' and ({7}='C' or {8}='D') and {9}=(select max({10}) "
                    + "from {11} where {12}='" + strSafePatientID
                    + "' and ({13}='C' or {14}='D') ))";

                // ADT_LOG gets two aliases: A for the middle subquery and B for the max, so the
                // two references to the same table stay distinct.
                strSql = IHDFormatSQL.FormatSQL(strSql, "ORDERS", "ORDERS.PATIENT_ID", "ORDERS.VISIT_ID", "ORDERS.ENTER_DATE_TIME", "ADT_LOG_A.LOG_DATE_TIME", "ADT_LOG ADT_LOG_A", "ADT_LOG_A.PATIENT_ID", "ADT_LOG_A.ACTION", "ADT_LOG_A.ACTION", "ADT_LOG_A.LOG_DATE_TIME", "ADT_LOG_B.LOG_DATE_TIME", "ADT_LOG ADT_LOG_B", "ADT_LOG_B.PATIENT_ID", "ADT_LOG_B.ACTION", "ADT_LOG_B.ACTION");

                // The count comes back through nCount; nRet is the DAO's own return value, passed
                // on unchanged.
                nRet = clsSearchListDAO.IsCanCancelTransOrder(strSql, ref nCount);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        /// <summary>
        /// 判断病人是否已生成住院帐单
        /// </summary>
        /// <param name="strPatientID"></param>
        /// <param name="nVisitID"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public int IsCanCancelTransBill(string strPatientID, int nVisitID, ref int nCount)
        {
            int nRet = 0;

            try
            {
                if (strPatientID == null || strPatientID == string.Empty)
                    throw new CIHDDBInvalidParamExp("strPatientID");

                string strSafePatientID = EscapeSqlValue(strPatientID);

                // Same shape as IsCanCancelTransOrder, but counts INP_BILL_DETAIL rows whose
                // BILLING_DATE_TIME is at or after that latest 'C' or 'D' log time.
                string strSql = "select count(*) from {0} where {1}='" + strSafePatientID
					+ "' and {2}=" + nVisitID
                    + " and {3}>=(select {4} from {5} where {6}='" + strSafePatientID
                    + "' and ({7}='C' or {8}='D') and {9}=(select max({10}) "
                    + "from {11} where {12}='" + strSafePatientID
                    + "' and ({13}='C' or {14}='D') ))";

                strSql = IHDFormatSQL.FormatSQL(strSql, "INP_BILL_DETAIL", "INP_BILL_DETAIL.PATIENT_ID", "INP_BILL_DETAIL.VISIT_ID", "INP_BILL_DETAIL.BILLING_DATE_TIME", "ADT_LOG_A.LOG_DATE_TIME", "ADT_LOG ADT_LOG_A", "ADT_LOG_A.PATIENT_ID", "ADT_LOG_A.ACTION", "ADT_LOG_A.ACTION", "ADT_LOG_A.LOG_DATE_TIME", "ADT_LOG_B.LOG_DATE_TIME", "ADT_LOG ADT_LOG_B", "ADT_LOG_B.PATIENT_ID", "ADT_LOG_B.ACTION", "ADT_LOG_B.ACTION");

                // As in the order check, the count arrives through nCount and nRet is passed on
                // unchanged.
                nRet = clsSearchListDAO.IsCanCancelTransBill(strSql, ref nCount);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        /// <summary>
        /// 查询出动作集符合条件的病区指定入或出动作指定时间段内的病人列表
        /// </summary>
        /// <param name="strWardCode"></param>
        /// <param name="strDeptCode"></param>
        /// <param name="eListAction"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="clsListPatAdtLog"></param>
        /// <returns></returns>
        public int GetPatAdtLog(string strWardCode, string strDeptCode, EMRS.DataModel.IHDEnumPatStatusChgList eListAction,
            DateTime dtStart, DateTime dtEnd, ref EMRS.DataModel.IHDPatAdtLogDiagList clsListPatAdtLog)
        {
            int nRet = 0;
            string strAction = string.Empty;

            try
            {
                // Ward, department and action list are required; the list may be empty but not
                // null. These throws happen inside the try and come back wrapped in
                // CIHDDBException.
                if (strWardCode == null || strWardCode == string.Empty)
                    throw new CIHDDBInvalidParamExp("strWardCode");
                if (strDeptCode == null || strDeptCode == string.Empty)
                    throw new CIHDDBInvalidParamExp("strDeptCode");
                if (eListAction == null)
                    throw new CIHDDBInvalidParamExp("eListAction");
                if (clsListPatAdtLog == null)
                    clsListPatAdtLog = new EMRS.DataModel.IHDPatAdtLogDiagList();


                // Builds an OR chain over the actions, each enum value cast to char and written as
                // a one-character literal. FormatSQL runs inside the loop because each pass
                // appends a fresh {0} while earlier ones are already replaced. For actions X and
                // Y: pass one gives " ADT_LOG.Action = 'X' ", and pass two appends " or
                // ADT_LOG.Action = 'Y' ".
                for (int i = 0; i < eListAction.Count; i++)
                {
                    if (i == 0)
                    {
                        strAction = strAction + " {0} = '" + (char)eListAction[i] + "' ";
                    }
                    else
                    {
                        strAction = strAction + " or {0} = '" + (char)eListAction[i] + "' ";
                    }
                    strAction = IHDFormatSQL.FormatSQL(strAction, "ADT_LOG.Action");
                }

                // An empty list leaves " and ()" here, which is why the action filter is only
                // appended when the list has items.
                strAction = " and (" + strAction + ")";

                // PATS_IN_HOSPITAL is the outer side of its join, so logged patients absent from
                // it still appear with null bed and diagnosis. The join to PAT_MASTER_INDEX is
                // inner, so log rows without a master-index entry are dropped.
                string strSql = "select {0},{1},{2},{3},{4},{5},{6} "
                    + "from {7},{8},{9} where {10}={11}(+) and {12}={13} and {14} ='" + EscapeSqlValue(strWardCode) + "' and {15} ='" + EscapeSqlValue(strDeptCode) + "'";

                strSql = IHDFormatSQL.FormatSQL(strSql, "PAT_MASTER_INDEX.NAME ", "ADT_LOG.PATIENT_ID ", "PATS_IN_HOSPITAL.BED_NO ", "ADT_LOG.ACTION ", "ADT_LOG.LOG_DATE_TIME ", 
                    "PAT_MASTER_INDEX.IDENTITY ", "PATS_IN_HOSPITAL.DIAGNOSIS ", "ADT_LOG", "PATS_IN_HOSPITAL", "PAT_MASTER_INDEX", "PAT_MASTER_INDEX.PATIENT_ID ", "PATS_IN_HOSPITAL.PATIENT_ID ", 
                    "PAT_MASTER_INDEX.PATIENT_ID ", "ADT_LOG.PATIENT_ID ", "ADT_LOG.WARD_CODE ", "ADT_LOG.DEPT_CODE ");

                if (eListAction.Count > 0)
                {
                    strSql = strSql + strAction;
                }

                // Both bounds are inclusive. DATE_TIME_FORMAT, from the base class, must produce
                // the same layout as the Oracle mask 'yyyy-MM-dd hh24:mi:ss', or to_date rejects
                // the text.
                strSql = strSql +
                    IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStart.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "ADT_LOG.LOG_DATE_TIME ") +
                    IHDFormatSQL.FormatSQL(" and {0}<=to_date('" + dtEnd.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "ADT_LOG.LOG_DATE_TIME ");

                // Rows come back oldest first by log time.
                strSql = strSql + IHDFormatSQL.FormatSQL(" order by {0}", "ADT_LOG.LOG_DATE_TIME ");
                nRet = clsSearchListDAO.GetPatAdtLog(strSql, ref clsListPatAdtLog);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 查询出动作集符合条件的病区指定入或出动作指定时间段内的病人列表
        /// </summary>
        /// <param name="strWardCode"></param>
        /// <param name="strDeptCode"></param>
        /// <param name="strSex"></param>
        /// <param name="eListAction"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public int GetPatAdtLog(string strWardCode, string strDeptCode, string strSex, EMRS.DataModel.IHDEnumPatStatusChgList eListAction,
            DateTime dtStart, DateTime dtEnd, ref int nCount)
        {
            int nRet = 0;
            string strAction = string.Empty;

            try
            {
                if (strWardCode == null || strWardCode == string.Empty)
                    throw new CIHDDBInvalidParamExp("strWardCode");
                if (strDeptCode == null || strDeptCode == string.Empty)
                    throw new CIHDDBInvalidParamExp("strDeptCode");
                // Sex is required here as well as ward and department, and is matched as an exact
                // quoted string.
                if (strSex == null || strSex == string.Empty)
                    throw new CIHDDBInvalidParamExp("strSex");
                if (eListAction == null)
                    throw new CIHDDBInvalidParamExp("eListAction");

                for (int i = 0; i < eListAction.Count; i++)
                {
                    if (i == 0)
                    {
                        strAction = strAction + " {0} = '" + (char)eListAction[i] + "' ";
                    }
                    else
                    {
                        strAction = strAction + " or {0} = '" + (char)eListAction[i] + "' ";
                    }
                    // Same OR chain as the list overload, but it uses the path form a.Id.Action to
                    // match the names in this overload's query.
                    strAction = IHDFormatSQL.FormatSQL(strAction, "a.Id.Action");
                }

                strAction = " and (" + strAction + ")";

                // Counts log rows instead of returning them. It joins the master index on patient
                // ID only to filter by sex, with no outer join and no ordering.
                string strSql = "select count(*) from {0},{1} where {2}={3} and {4} ='" + EscapeSqlValue(strWardCode) + "' and {5} ='" + EscapeSqlValue(strDeptCode) + "' and {6}='" + EscapeSqlValue(strSex) + "'";

                strSql = IHDFormatSQL.FormatSQL(strSql, "AdtLog a", "PatMasterIndex b", "b.PatientId", "a.Id.PatientId", "a.Id.WardCode", "a.DeptCode", "b.Sex");

                if (eListAction.Count > 0)
                {
                    strSql = strSql + strAction;
                }

                // The time window is inclusive at both ends, as in the list overload.
                strSql = strSql +
                    IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStart.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime") +
                    IHDFormatSQL.FormatSQL(" and {0}<=to_date('" + dtEnd.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "a.Id.LogDateTime");

                // This DAO overload takes an int by ref and delivers the count through nCount.
                nRet = clsSearchListDAO.GetPatAdtLog(strSql, ref nCount);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }
        #endregion      公有方法

        #region     私有方法
        /// <summary>
        /// 转义查询语句中字符串值的单引号
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string strValue)
        {
            // Null is handed back unchanged; any other value has every single quote doubled, so
            // ab'c becomes ab''c inside the surrounding quotes.
            if (strValue == null)
                return strValue;

            return strValue.Replace("'", "''");
        }
        #endregion      私有方法
    }
}
