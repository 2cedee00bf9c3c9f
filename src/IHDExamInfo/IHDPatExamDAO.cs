/*
 * Reads exam image paths, exam requests, orders and appointments from caller-written SQL, and runs
 * stored procedures and transactions on the shared session. Each reader turns flat, untyped rows
 * into model objects by fixed column position. Several readers merge consecutive rows that share
 * an exam number into one exam holding a list of items, so their SQL must return each exam's rows
 * next to each other. Because the column indexes are hard-coded per method, any change to a
 * query's select list must keep them in step.
 */
using System.Collections.Generic;
using System.Collections;
using System.Data;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    public class IHDPatExamDAO:BaseDAO,IHDPatExamDAO<EMRS.DataModel.IHDPatExam>
    {
        private ITransaction m_tansaction = null;

        #region 构造函数
        /// <summary>
        /// Every query, command and transaction call in this class goes through the session passed
        /// to BaseDAO.
        /// </summary>
        public IHDPatExamDAO(ISession session) : base(session) { }
        #endregion

        #region 基础信息

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strSQL">SQL语句</param>
        /// <returns></returns>
        public int Load(string strSQL, ref IHDExamMasterItemDataList clsExamMasterItemData)
        {
            int iResult = 0;
            // Rows are appended one per entry, with no grouping, and the caller's list is not
            // cleared, so the count includes prior entries. Each row must have at least 13
            // columns.
            IList lstUInfo = session.CreateSQLQuery(strSQL).List();
            // With a null result the method returns 0 and leaves the caller's list as it was.
            if (lstUInfo == null)
                return iResult;
            IHDExamMasterItemData clsExamMasterData = null;
            foreach (IList row in lstUInfo)
            {
                clsExamMasterData = new IHDExamMasterItemData();
                // Columns 0 to 12 map in this order: exam number, serial number, modality, local
                // patient ID, two media type/path pairs, data type, study UID, series number,
                // instance number and SOP instance UID.
                clsExamMasterData.strExamNo = DataTransactionMethod.GetStrValue(row[0]);
                clsExamMasterData.lSerialNo = DataTransactionMethod.GetLongValue(row[1]);
                clsExamMasterData.strDicomModality = DataTransactionMethod.GetStrValue(row[2]);
                clsExamMasterData.strPatientLocalID = DataTransactionMethod.GetStrValue(row[3]);
                clsExamMasterData.strFirstMediaType = DataTransactionMethod.GetStrValue(row[4]);
                clsExamMasterData.strFirstPath = DataTransactionMethod.GetStrValue(row[5]);
                clsExamMasterData.strSecondMediaType = DataTransactionMethod.GetStrValue(row[6]);
                clsExamMasterData.strSecondPath = DataTransactionMethod.GetStrValue(row[7]);
                clsExamMasterData.strDataType = DataTransactionMethod.GetStrValue(row[8]);
                clsExamMasterData.strStudyUID = DataTransactionMethod.GetStrValue(row[9]);
                clsExamMasterData.strSeriesNO = DataTransactionMethod.GetStrValue(row[10]);
                clsExamMasterData.strInstanceNO = DataTransactionMethod.GetStrValue(row[11]);
                clsExamMasterData.strSopinsTanceUID = DataTransactionMethod.GetStrValue(row[12]);
                clsExamMasterItemData.Add(clsExamMasterData);
            }
            iResult = clsExamMasterItemData.Count;
            return iResult;
        }


        /// <summary>
        /// Runs the stored procedure strProcName with one input parameter per inParamList entry and
        /// one output parameter per outParamList entry, each named by its key. Afterwards it writes
        /// each output parameter's value back into outParamList under the same key. For example,
        /// inParamList {"p_id": 5} with outParamList {"p_out": null} leaves outParamList["p_out"]
        /// holding the value the procedure set. The return value is ExecuteNonQuery's result.
        /// </summary>
        public int TakeExecProc(string strProcName, Dictionary<string, object> inParamList, ref Dictionary<string, object> outParamList)
        {
            Dictionary<string,IDbDataParameter> outIDbDataList = new Dictionary<string,IDbDataParameter>();
            int iReturn = 0;
            IDbCommand cmd = session.Connection.CreateCommand();
            // The raw command is not created through NHibernate. Enlisting it lets it run inside
            // the session's active transaction, so it commits or rolls back together with that
            // transaction.
            if (session.Transaction != null && session.Transaction.IsActive)
                session.Transaction.Enlist((System.Data.Common.DbCommand)cmd);
            cmd.CommandText = strProcName;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            IDbDataParameter iddp = null;
            foreach (KeyValuePair<string, object> kvInput in inParamList)
            {
                iddp = cmd.CreateParameter();
                iddp.ParameterName = kvInput.Key;
                iddp.Value = kvInput.Value;
                cmd.Parameters.Add(iddp);
            }
            IDbDataParameter iddpo = null;
            foreach (KeyValuePair<string, object> kvInput in outParamList)
            {
                iddpo = cmd.CreateParameter();
                iddpo.ParameterName = kvInput.Key;
                // Any value passed in for an output entry is only the parameter's starting value;
                // it is replaced after execution.
                iddpo.Value = kvInput.Value;
                iddpo.Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add(iddpo);
                // The output parameters are kept by key so their values can be read once the
                // command has run.
                outIDbDataList.Add(kvInput.Key,iddpo);
            }
            iReturn = cmd.ExecuteNonQuery();
            // Output values exist only after ExecuteNonQuery, so this copy must follow it.
            // Iterating the separate outIDbDataList, rather than outParamList, is what allows
            // outParamList to be written through its indexer without an enumeration error.
            foreach (KeyValuePair<string, IDbDataParameter> kvInput in outIDbDataList)
                outParamList[kvInput.Key] = kvInput.Value.Value;
            return iReturn;
        }

        /// <summary>
        /// These three helpers act on the session's current transaction object, so call BeginTrans
        /// before commit or rollback.
        /// </summary>
        public void BeginTrans()
        {
            session.Transaction.Begin();
        }

        public void commit()
        {
            session.Transaction.Commit();
        }

        public void rollback()
        {
            session.Transaction.Rollback();
        }
        #endregion

        #region 医生站-新病人检查申请
        /// <summary>
        /// Groups rows into exams by the exam number in column 3. A row whose exam number differs
        /// from the previous row's starts a new IHDPatExam, and every row adds one item. For
        /// example, exam numbers A, A, B give two exams, A with two items and B with one. A, B, A
        /// gives three exams, because each row is compared only with the one before it. Rows need
        /// at least 36 columns.
        /// </summary>
        public int Load(string strHql, ref IHDPatExamList patExamList)
        {
            int iResult = 0;
            IList lstUInfo = session.CreateSQLQuery(strHql).List();
            // Clearing first keeps indexNo equal to patExamList.Count - 1, which the continuation
            // branch relies on, and makes the return value exactly the number of exams built.
            patExamList.Clear();
            if (lstUInfo == null)
                return iResult;
            string preExamNo = null;
            int indexNo = -1;
            foreach (IList row in lstUInfo)
            {
                string tempExamNo = DataTransactionMethod.GetStrValue(row[3]);
                // String == compares by value, so a repeat of the previous exam number only adds
                // an item to the exam at indexNo.
                if (preExamNo == tempExamNo)
                {
                    // A continuation row supplies only the item columns 10 to 14 and 25; its
                    // exam-level columns are not read.
                    IHDPatExamItem examItemInfo = new IHDPatExamItem();
                    examItemInfo.strExamNo = DataTransactionMethod.GetStrValue(row[10]);
                    examItemInfo.strExamItem = DataTransactionMethod.GetStrValue(row[13]);
                    examItemInfo.strExamItemCode = DataTransactionMethod.GetStrValue(row[12]);
                    examItemInfo.dCosts = DataTransactionMethod.GetDoubleValue(row[14]);
                    examItemInfo.nExamItemNo = DataTransactionMethod.GetIntValue(row[11]);
                    examItemInfo.strExamSubClass = DataTransactionMethod.GetStrValue(row[25]);
                    // indexNo points at the exam appended most recently, which is the one this row
                    // continues.
                    patExamList[indexNo].clsListPatExamItem.Add(examItemInfo);
                }
                else
                {
                    // A new exam takes all its header fields from its first row, and that row also
                    // supplies the exam's first item.
                    IHDPatExam patExamInfo = new IHDPatExam();
                    IHDPatExamItem examItemInfo = new IHDPatExamItem();
                    // The visit ID, visit number and visit date come from the last columns, 33 to
                    // 35.
                    patExamInfo.nVistiID = DataTransactionMethod.GetIntValue(row[33]);
                    patExamInfo.nVistiNO = DataTransactionMethod.GetIntValue(row[34]);
                    patExamInfo.dtVisitDate = DataTransactionMethod.GetDateTimeValue(row[35]);
                    patExamInfo.strExamNo = DataTransactionMethod.GetStrValue(row[3]);
                    patExamInfo.strExamClass = DataTransactionMethod.GetStrValue(row[0]);
                    patExamInfo.strExamSubClass = DataTransactionMethod.GetStrValue(row[4]);
                    // Mode, result status and priority are stored as codes in the row and are
                    // converted to enums. Mode and status are read as characters; priority is read
                    // as an integer.
                    patExamInfo.eExamMode = DataTransactionMethod.GetEnumValue<IHDEnumExamMode>(DataTransactionMethod.GetCharValue(row[26]));
                    patExamInfo.strFacility = DataTransactionMethod.GetStrValue(row[27]);
                    patExamInfo.dtScheculedDateTime = DataTransactionMethod.GetDateTimeValue(row[28]);
                    patExamInfo.strExamGroup = DataTransactionMethod.GetStrValue(row[29]);
                    patExamInfo.strReqPhysician = DataTransactionMethod.GetStrValue(row[1]);
                    patExamInfo.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(row[2]);
                    patExamInfo.strReqDeptName = DataTransactionMethod.GetStrValue(row[31]);
                    patExamInfo.strReqDeptCode = DataTransactionMethod.GetStrValue(row[30]);
                    patExamInfo.eResultStatus = DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(row[5]));
                    patExamInfo.dtExamDateTime = DataTransactionMethod.GetDateTimeValue(row[9]);
                    patExamInfo.strTechnician = DataTransactionMethod.GetStrValue(row[8]);
                    patExamInfo.dtReportDateTime = DataTransactionMethod.GetDateTimeValue(row[7]);
                    patExamInfo.strReporter = DataTransactionMethod.GetStrValue(row[6]);
                    patExamInfo.strExamReason = DataTransactionMethod.GetStrValue(row[15]);
                    patExamInfo.strClinSymp = DataTransactionMethod.GetStrValue(row[16]);
                    patExamInfo.strPhysSign = DataTransactionMethod.GetStrValue(row[17]);
                    patExamInfo.strRelevantLabTest = DataTransactionMethod.GetStrValue(row[18]);
                    patExamInfo.strRelevantDiag = DataTransactionMethod.GetStrValue(row[19]);
                    patExamInfo.strClinDiag = DataTransactionMethod.GetStrValue(row[20]);
                    patExamInfo.strReqMemo = DataTransactionMethod.GetStrValue(row[21]);
                    patExamInfo.strPerformedBy = DataTransactionMethod.GetStrValue(row[22]);
                    patExamInfo.strPerformedByName = DataTransactionMethod.GetStrValue(row[32]);
                    patExamInfo.ePriorityIndicator = DataTransactionMethod.GetEnumValue<IHDEnumPatExamAppoPriIndi>(DataTransactionMethod.GetIntValue(row[23]));
                    patExamInfo.strTreatProcess = DataTransactionMethod.GetStrValue(row[24]);
                    examItemInfo.strExamNo = DataTransactionMethod.GetStrValue(row[10]);
                    examItemInfo.strExamItem = DataTransactionMethod.GetStrValue(row[13]);
                    examItemInfo.strExamItemCode = DataTransactionMethod.GetStrValue(row[12]);
                    examItemInfo.dCosts = DataTransactionMethod.GetDoubleValue(row[14]);
                    examItemInfo.nExamItemNo = DataTransactionMethod.GetIntValue(row[11]);
                    examItemInfo.strExamSubClass = DataTransactionMethod.GetStrValue(row[25]);
                    patExamInfo.clsListPatExamItem.Add(examItemInfo);
                    patExamList.Add(patExamInfo);
                    // indexNo is incremented only when an exam is appended, which keeps it on the
                    // last exam's index.
                    indexNo++;
                }
                // This is updated on every row, so each row is compared only with the row just
                // before it.
                preExamNo = tempExamNo;
            }
            iResult = patExamList.Count;
            return iResult;
        }

        /// <summary>
        /// Uses the same consecutive grouping on column 3 as Load, but with a different column
        /// layout. Column 15 is the study UID, columns 23 to 28 hold patient name, patient ID,
        /// visit data and performer name, and rows need at least 29 columns. Items here carry only
        /// exam number, name and code, with no cost, item number or subclass.
        /// </summary>
        public int LoadFZ(string strHql, ref IHDPatExamList patExamList)
        {
            int iResult = 0;
            IList lstUInfo = session.CreateSQLQuery(strHql).List();
            // As in Load, clearing first keeps indexNo aligned with the last exam in the list.
            patExamList.Clear();
            string preExamNo = null;
            int indexNo = -1;
            foreach (IList row in lstUInfo)
            {
                string tempExamNo = DataTransactionMethod.GetStrValue(row[3]);
                if (preExamNo == tempExamNo)
                {
                    IHDPatExamItem examItemInfo = new IHDPatExamItem();
                    examItemInfo.strExamNo = DataTransactionMethod.GetStrValue(row[10]);
                    examItemInfo.strExamItem = DataTransactionMethod.GetStrValue(row[13]);
                    examItemInfo.strExamItemCode = DataTransactionMethod.GetStrValue(row[12]);
                    // Continuation rows supply only item columns 10, 12 and 13.
                    patExamList[indexNo].clsListPatExamItem.Add(examItemInfo);
                }
                else
                {
                    IHDPatExam patExamInfo = new IHDPatExam();
                    IHDPatExamItem examItemInfo = new IHDPatExamItem();
                    patExamInfo.strExamNo = DataTransactionMethod.GetStrValue(row[3]);
                    patExamInfo.strExamClass = DataTransactionMethod.GetStrValue(row[0]);
                    patExamInfo.strExamSubClass = DataTransactionMethod.GetStrValue(row[4]);
                    patExamInfo.strReqPhysician = DataTransactionMethod.GetStrValue(row[1]);
                    patExamInfo.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(row[2]);
                    patExamInfo.eResultStatus = DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(row[5]));
                    patExamInfo.dtExamDateTime = DataTransactionMethod.GetDateTimeValue(row[9]);
                    patExamInfo.strTechnician = DataTransactionMethod.GetStrValue(row[8]);
                    patExamInfo.dtReportDateTime = DataTransactionMethod.GetDateTimeValue(row[7]);
                    patExamInfo.strReporter = DataTransactionMethod.GetStrValue(row[6]);
                    patExamInfo.strStudyUID = DataTransactionMethod.GetStrValue(row[15]);
                    patExamInfo.strClinSymp = DataTransactionMethod.GetStrValue(row[16]);
                    patExamInfo.strPhysSign = DataTransactionMethod.GetStrValue(row[17]);
                    patExamInfo.strRelevantLabTest = DataTransactionMethod.GetStrValue(row[18]);
                    patExamInfo.strRelevantDiag = DataTransactionMethod.GetStrValue(row[19]);
                    patExamInfo.strClinDiag = DataTransactionMethod.GetStrValue(row[20]);
                    patExamInfo.strReqMemo = DataTransactionMethod.GetStrValue(row[21]);
                    patExamInfo.strPerformedBy = DataTransactionMethod.GetStrValue(row[22]);
                    patExamInfo.strPerformedByName = DataTransactionMethod.GetStrValue(row[28]);
                    patExamInfo.strName = DataTransactionMethod.GetStrValue(row[23]);
                    patExamInfo.strPatientID = DataTransactionMethod.GetStrValue(row[24]);
                    patExamInfo.nVistiID = DataTransactionMethod.GetIntValue(row[25]);
                    patExamInfo.nVistiNO = DataTransactionMethod.GetIntValue(row[26]);
                    patExamInfo.dtVisitDate = DataTransactionMethod.GetDateTimeValue(row[27]);
                    examItemInfo.strExamNo = DataTransactionMethod.GetStrValue(row[10]);
                    examItemInfo.strExamItem = DataTransactionMethod.GetStrValue(row[13]);
                    examItemInfo.strExamItemCode = DataTransactionMethod.GetStrValue(row[12]);
                    patExamInfo.clsListPatExamItem.Add(examItemInfo);
                    patExamList.Add(patExamInfo);
                    indexNo++;
                }
                preExamNo = tempExamNo;
            }
            iResult = patExamList.Count;
            return iResult;
        }

        /// <summary>
        /// The single value is read as a double, truncated to long and returned as decimal text, so
        /// 1234.0 becomes "1234".
        /// </summary>
        public string FetchNewExamNo(string strHql)
        {
            object obj = session.CreateSQLQuery(strHql).UniqueResult();
            long lNumber = (long)DataTransactionMethod.TakeUniqueResultTransfer<double>(obj);
            return lNumber.ToString();
        }
        #endregion

        #region 医生站-检查申请单打印功能（按申请单）
        /// <summary>
        /// Uses the same consecutive grouping on column 3 as Load, for printing requests. Columns 5
        /// to 9 are item cost, item number, item code, item name and exam number, so rows need 10
        /// columns. The list is cleared only after the null check, so a null result returns 0 and
        /// leaves the caller's list as it was.
        /// </summary>
        public int GetPatExamAppList(string strHql, ref IHDPatExamList clsListPatExam)
        {
            int iResult = 0;
            IList exampatdatas = session.CreateSQLQuery(strHql).List();
            if (exampatdatas == null)
                return iResult;
            string strPatExamNo = null;
            int index = -1;
            clsListPatExam.Clear();
            foreach (IList exampatdata in exampatdatas)
            {
                string strTemp = DataTransactionMethod.GetStrValue(exampatdata[3]);
                if (strPatExamNo == strTemp)
                {
                    IHDPatExamItem examitem = new IHDPatExamItem();
                    // Both branches read the item from the same columns, so a continuation row
                    // adds an item shaped like the first one.
                    examitem.dCosts = DataTransactionMethod.GetDoubleValue(exampatdata[5]);
                    examitem.nExamItemNo = DataTransactionMethod.GetIntValue(exampatdata[6]);
                    examitem.strExamItem = DataTransactionMethod.GetStrValue(exampatdata[8]);
                    examitem.strExamItemCode = DataTransactionMethod.GetStrValue(exampatdata[7]);
                    examitem.strExamNo = DataTransactionMethod.GetStrValue(exampatdata[9]);
                    clsListPatExam[index].clsListPatExamItem.Add(examitem);
                }
                else
                {
                    IHDPatExam exampatinfo = new IHDPatExam();
                    IHDPatExamItem examitem = new IHDPatExamItem();
                    exampatinfo.strExamNo = DataTransactionMethod.GetStrValue(exampatdata[3]);
                    exampatinfo.strExamClass = DataTransactionMethod.GetStrValue(exampatdata[0]);
                    exampatinfo.strExamSubClass = DataTransactionMethod.GetStrValue(exampatdata[4]);
                    exampatinfo.strReqPhysician = DataTransactionMethod.GetStrValue(exampatdata[1]);
                    exampatinfo.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(exampatdata[2]);
                    // No status column is read for this query; every exam built here gets the same
                    // status.
                    exampatinfo.eResultStatus = IHDEnumResultStatus.Nonperform;//检查发送状态为无								

                    examitem.dCosts = DataTransactionMethod.GetDoubleValue(exampatdata[5]);
                    examitem.nExamItemNo = DataTransactionMethod.GetIntValue(exampatdata[6]);
                    examitem.strExamItem = DataTransactionMethod.GetStrValue(exampatdata[8]);
                    examitem.strExamItemCode = DataTransactionMethod.GetStrValue(exampatdata[7]);
                    examitem.strExamNo = DataTransactionMethod.GetStrValue(exampatdata[9]);
                    exampatinfo.clsListPatExamItem.Add(examitem);
                    clsListPatExam.Add(exampatinfo);
                    index++;
                }
                strPatExamNo = strTemp;
            }
            iResult = clsListPatExam.Count;
            return iResult;
        }
        #endregion

        #region 医生站-查询检查申请主记录
        /// <summary>
        /// Groups rows by the value in column 11 into orders with items; the rows must come grouped
        /// by that column. The caller's list is not cleared, so the returned count includes any
        /// orders already in it.
        /// </summary>
        public int QueryExamOrder(string strHql, ref IHDExamOrderList clsListExamOrder)
        {
            int iResult = 0;
            IList exampatdatas = session.CreateSQLQuery(strHql).List();
            // A null or empty result returns 0, not the count of orders already in the list.
            if (exampatdatas != null && exampatdatas.Count > 0)
            {
                // index is incremented once for each order added in this call, and continuation
                // rows add their item at clsListExamOrder[index].
                int index = -1;
                string strPreExamNo = null;
                string strTempExamNo = null;

                IHDExamOrder examorder = null;
                IHDPatExamItem examitem = null;

                foreach (IList exampatdata in exampatdatas)
                {
                    // Column 11 is used as both the grouping key and the exam number.
                    strTempExamNo = DataTransactionMethod.GetStrValue(exampatdata[11]);
                    if (strTempExamNo != strPreExamNo)//判断是不是申请标识
                    {
                        //新建医嘱记录
                        examorder = new IHDExamOrder();
                        examorder.dtBirthDate = DataTransactionMethod.GetDateTimeValue(exampatdata[3]);
                        examorder.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(exampatdata[27]);
                        examorder.dtScheduledDateTime = DataTransactionMethod.GetDateTimeValue(exampatdata[18]);
                        examorder.dtVisitDate = DataTransactionMethod.GetDateTimeValue(exampatdata[9]);
                        examorder.eChargeIndicator = DataTransactionMethod.GetEnumValue<IHDEnumChargeIndicator>(DataTransactionMethod.GetIntValue(exampatdata[21]));
                        examorder.ePatientSource = DataTransactionMethod.GetEnumValue<IHDEnumPatientSource>(DataTransactionMethod.GetCharValue(exampatdata[22]));
                        examorder.eResultStatus = DataTransactionMethod.GetEnumValue<IHDEnumResultStatus>(DataTransactionMethod.GetCharValue(exampatdata[20]));
                        examorder.nVisitNO = DataTransactionMethod.GetIntValue(exampatdata[10]);
                        examorder.nBedNO = DataTransactionMethod.GetIntValue(exampatdata[8]);
                        examorder.strChargeType = DataTransactionMethod.GetStrValue(exampatdata[5]);
                        examorder.strClinDiag = DataTransactionMethod.GetStrValue(exampatdata[12]);
                        examorder.strClinSymp = DataTransactionMethod.GetStrValue(exampatdata[14]);
                        examorder.strDeptName = DataTransactionMethod.GetStrValue(exampatdata[7]);
                        examorder.strExamClass = DataTransactionMethod.GetStrValue(exampatdata[23]);
                        examorder.strExamNo = DataTransactionMethod.GetStrValue(exampatdata[11]);
                        examorder.strExamReason = DataTransactionMethod.GetStrValue(exampatdata[17]);
                        examorder.strExamSubClass = DataTransactionMethod.GetStrValue(exampatdata[24]);
                        examorder.strIdentity = DataTransactionMethod.GetStrValue(exampatdata[4]);
                        examorder.strInpNO = DataTransactionMethod.GetStrValue(exampatdata[6]);
                        examorder.strName = DataTransactionMethod.GetStrValue(exampatdata[1]);
                        examorder.strNotice = DataTransactionMethod.GetStrValue(exampatdata[19]);
                        examorder.nVisitId = DataTransactionMethod.GetIntValue(exampatdata[34]);
                        examorder.strPatientID = DataTransactionMethod.GetStrValue(exampatdata[0]);
                        examorder.strPhysSign = DataTransactionMethod.GetStrValue(exampatdata[26]);
                        examorder.strRelevantDiag = DataTransactionMethod.GetStrValue(exampatdata[16]);
                        examorder.strRelevantLabTest = DataTransactionMethod.GetStrValue(exampatdata[15]);
                        examorder.strReqDeptName = DataTransactionMethod.GetStrValue(exampatdata[25]);
                        examorder.strReqMemo = DataTransactionMethod.GetStrValue(exampatdata[28]);
                        examorder.strReqPhysician = DataTransactionMethod.GetStrValue(exampatdata[13]);
                        examorder.strSex = DataTransactionMethod.GetStrValue(exampatdata[2]);

                        // Item fields come from columns 29 to 33 on every row. Column 33, not the
                        // grouping column 11, fills the item's own exam number.
                        examitem = new IHDPatExamItem();
                        examitem.dCosts = DataTransactionMethod.GetDoubleValue(exampatdata[32]);
                        examitem.nExamItemNo = DataTransactionMethod.GetIntValue(exampatdata[30]);
                        examitem.strExamItem = DataTransactionMethod.GetStrValue(exampatdata[31]);
                        examitem.strExamItemCode = DataTransactionMethod.GetStrValue(exampatdata[29]);
                        examitem.strExamNo = DataTransactionMethod.GetStrValue(exampatdata[33]);
                        examorder.clsListPatExamItem.Add(examitem);

                        clsListExamOrder.Add(examorder);
                        // The previous number changes only when an order starts. With consecutive
                        // grouping this has the same effect as updating it on every row.
                        strPreExamNo = strTempExamNo;
                        index++;
                    }
                    else
                    {
                        examitem = new IHDPatExamItem();
                        examitem.dCosts = DataTransactionMethod.GetDoubleValue(exampatdata[32]);
                        examitem.nExamItemNo = DataTransactionMethod.GetIntValue(exampatdata[30]);
                        examitem.strExamItem = DataTransactionMethod.GetStrValue(exampatdata[31]);
                        examitem.strExamItemCode = DataTransactionMethod.GetStrValue(exampatdata[29]);
                        examitem.strExamNo = DataTransactionMethod.GetStrValue(exampatdata[33]);
                        // This row repeats the current order's number, so only its item columns
                        // are read.
                        clsListExamOrder[index].clsListPatExamItem.Add(examitem);
                    }
                }
                iResult = clsListExamOrder.Count;
            }
            return iResult;
        }

        /// <summary>
        /// 查询检查预约（病人基本信息，主记录；后台根据查询条件什么的自行完成）
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="clsListExamAppoint"></param>
        /// <returns></returns>
        public int QueryExamAppoint(string strHql, ref IHDExamAppointList clsListExamAppoint)
        {
            // Maps each row to one IHDExamAppoint with no grouping; the item name, item ID and
            // cost are read straight onto the appointment. Column positions differ from
            // QueryExamOrder's: for example, the request time is in column 25 here but column 27
            // there. The two queries' select lists are therefore not interchangeable. Rows need at
            // least 35 columns.
            int iResult = 0;
            IList iExamAppoints = session.CreateSQLQuery(strHql).List();
            // A null or empty result returns 0. Otherwise the method returns the list's total
            // count, which includes entries the caller already had, since the list is not cleared.
            if (iExamAppoints != null && iExamAppoints.Count > 0)
            {
                IHDExamAppoint examappoint = null;
                foreach (IList iExamAppoint in iExamAppoints)
                {
                    examappoint = new IHDExamAppoint();
                    examappoint.dtBirthDate = DataTransactionMethod.GetDateTimeValue(iExamAppoint[3]);
                    examappoint.dtExamDateTime = DataTransactionMethod.GetDateTimeValue(iExamAppoint[33]);
                    examappoint.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(iExamAppoint[25]);
                    examappoint.dtScheduledDateTime = DataTransactionMethod.GetDateTimeValue(iExamAppoint[30]);
                    examappoint.dtVisitDate = DataTransactionMethod.GetDateTimeValue(iExamAppoint[9]);
                    examappoint.eChargeIndicator = DataTransactionMethod.GetEnumValue<IHDEnumChargeIndicator>(DataTransactionMethod.GetIntValue(iExamAppoint[19]));
                    // Patient source is read as a character code and charge indicator as an
                    // integer code before conversion to their enums.
                    examappoint.ePatientSource = DataTransactionMethod.GetEnumValue<IHDEnumPatientSource>(DataTransactionMethod.GetCharValue(iExamAppoint[18]));
                    examappoint.nVisitNO = DataTransactionMethod.GetIntValue(iExamAppoint[10]);
                    examappoint.nBedNO = DataTransactionMethod.GetIntValue(iExamAppoint[8]);
                    examappoint.strChargeType = DataTransactionMethod.GetStrValue(iExamAppoint[5]);
                    examappoint.strClinDiag = DataTransactionMethod.GetStrValue(iExamAppoint[12]);
                    examappoint.strClinSymp = DataTransactionMethod.GetStrValue(iExamAppoint[14]);
                    examappoint.dCosts = DataTransactionMethod.GetDoubleValue(iExamAppoint[22]);
                    examappoint.strDeptName = DataTransactionMethod.GetStrValue(iExamAppoint[7]);
                    examappoint.strExamClass = DataTransactionMethod.GetStrValue(iExamAppoint[20]);
                    examappoint.strExamItem = DataTransactionMethod.GetStrValue(iExamAppoint[29]);
                    examappoint.strExamNo = DataTransactionMethod.GetStrValue(iExamAppoint[11]);
                    examappoint.strExamReason = DataTransactionMethod.GetStrValue(iExamAppoint[17]);
                    examappoint.strExamSubClass = DataTransactionMethod.GetStrValue(iExamAppoint[21]);
                    examappoint.strIdentity = DataTransactionMethod.GetStrValue(iExamAppoint[4]);
                    examappoint.strInpNO = DataTransactionMethod.GetStrValue(iExamAppoint[6]);
                    examappoint.strItemID = DataTransactionMethod.GetStrValue(iExamAppoint[28]);
                    examappoint.strName = DataTransactionMethod.GetStrValue(iExamAppoint[1]);
                    examappoint.strNotice = DataTransactionMethod.GetStrValue(iExamAppoint[31]);
                    examappoint.strPatientID = DataTransactionMethod.GetStrValue(iExamAppoint[0]);
                    examappoint.strPatientLocalID = DataTransactionMethod.GetStrValue(iExamAppoint[27]);
                    examappoint.strPhysSign = DataTransactionMethod.GetStrValue(iExamAppoint[13]);
                    examappoint.strRelevantDiag = DataTransactionMethod.GetStrValue(iExamAppoint[16]);
                    examappoint.strRelevantLabTest = DataTransactionMethod.GetStrValue(iExamAppoint[15]);
                    examappoint.strReqDeptName = DataTransactionMethod.GetStrValue(iExamAppoint[23]);
                    examappoint.strReqMemo = DataTransactionMethod.GetStrValue(iExamAppoint[26]);
                    examappoint.strReqPhysician = DataTransactionMethod.GetStrValue(iExamAppoint[24]);
                    examappoint.strSex = DataTransactionMethod.GetStrValue(iExamAppoint[2]);
                    examappoint.nVisitId = DataTransactionMethod.GetIntValue(iExamAppoint[34]);
                    examappoint.strTechnician = DataTransactionMethod.GetStrValue(iExamAppoint[32]);
                    clsListExamAppoint.Add(examappoint);
                }
                iResult = clsListExamAppoint.Count;
            }
            return iResult;
        }

        #endregion


    }
}
