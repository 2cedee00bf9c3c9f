/*
 * Turns rows from native SQL queries into lists of patient operation orders, each carrying a list
 * of operation names. It also builds paged or capped Oracle-style SQL for those queries. The
 * search methods take an already-built SQL string, run it on the NHibernate session held by the
 * base class, and read result columns by fixed position, so each query's select list must match
 * the indexes used here. Rows that share an operation ID, patient ID and visit ID are merged into
 * one order, and each extra row adds only another operation name. OpenSQL also reads the
 * maximum-search-records policy through SystemPolicyRules on the same session.
 */
using System;
using System.Collections;
using NHibernate;
using EMRS.DataModel;
using DataDeal.IHDSystemInfo;
using ModelMapping;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 查询排班列表
    /// </summary>
    public class IHDPatOperationOrderListDAO : BaseDAO, IIHDPatOperationOrderListDAO
    {
        /// <summary>
        /// Passes the session to BaseDAO. The queries below and the policy lookup in OpenSQL run on
        /// that session.
        /// </summary>
        public IHDPatOperationOrderListDAO(ISession session)
            : base(session)
        { }

        #region 查询方法
        /// <summary>
        /// 对SQL语句进行分页
        /// </summary>
        /// <param name="nPageIndex">页号</param>
        /// <param name="nPageSize">指定页面大小</param>
        /// <param name="nRecordCount">总记录数</param>
        /// <param name="nPageCount">总页数</param>
        /// <param name="strSQL">SQL语句</param>
        /// <returns></returns>
        public string OpenSQL(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount, string strSQL)
        {
            // A zero page size is rejected before the page-count division below, which would
            // otherwise throw DivideByZeroException.
            if (nPageSize == 0)
            {
                throw new Exception("每页记录数不能为0！");
            }
            // Ceiling division: 25 records with a page size of 10 gives (25 + 9) / 10 = 3 pages,
            // and 0 records gives 0 pages.
            nPageCount = (nRecordCount + nPageSize - 1) / nPageSize;
            // Wraps the query in a ROWNUM window with 1-based page numbers. Page 2 of size 10
            // keeps rows 11 through 20, because the inner filter cuts at ROWNUM <= 20 and the
            // outer one at RN >= 11. ROWNUM is aliased as RN in the inner select because a lower
            // bound on ROWNUM itself would filter out every row.
            string sSQLEx = string.Format("SELECT * FROM  (SELECT A.*, ROWNUM RN FROM ({0}) A WHERE ROWNUM <= {1}) WHERE RN >= {2}", strSQL, (nPageIndex * nPageSize), ((nPageIndex - 1) * nPageSize + 1));
            int nMaxSearchRecords = 0;

            // The policy lookup runs on every call, even when the paged query is returned and the
            // lookup result goes unused.
            SystemPolicyRules objSystemPolicyRules = new SystemPolicyRules(new SystemPolicyDAO(session));
            objSystemPolicyRules.SetValidate(new SystemPolicyValidate());
            // The cap below applies only when this returns 1 and the maximum it fills in is
            // positive.
            int nIsSystemPolicyWork = objSystemPolicyRules.GetMaxSearchRecords(ref nMaxSearchRecords);
            // If there are more records than fit on one page, the paged window is returned.
            // Otherwise everything fits on one page, and the query is either capped by the policy
            // maximum or returned unchanged. For example, 8 records at page size 10 with a maximum
            // of 500 gives the query wrapped in ROWNUM<=500.
            if (nPageSize < nRecordCount)
            {
                return sSQLEx;
            }
            else
            {
                if (nIsSystemPolicyWork == 1 && nMaxSearchRecords > 0)
                {
                    return "SELECT * FROM (" + strSQL + ") WHERE ROWNUM<=" + nMaxSearchRecords;
                }
                else
                {
                    // With no usable policy maximum, the original SQL is returned untouched.
                    return strSQL;
                }
            }
        }
        #endregion
        /// <summary>
        /// 手术排班列表查询
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsListPatOperOrder">手术排班列表</param>
        /// <returns>列表记录数</returns>
        public int SearchOperSchedule(string strHql, ref IHDPatOperationOrderList clsListPatOperOrder)
        {
            int nRet = 0;
            // The caller's list is emptied first, so it must not be null and any orders it held
            // are discarded. The return value is the number of distinct orders built, not the row
            // count.
            clsListPatOperOrder.Clear();
            IHDPatOperationOrder clsPatOperOrderTemp = null;
            // Each row comes back as an object array whose columns are read by position. Here
            // column 3 is the patient ID, 22 the visit ID and 23 the operation ID, and these three
            // form the key that groups rows into one order.
            IList clsTempList = session.CreateSQLQuery(strHql).List();
            IEnumerator objEnumerator = clsTempList.GetEnumerator();
            while (objEnumerator.MoveNext())
            {
                object[] clsrow = (object[])objEnumerator.Current;
                // Reset for each row so a match found for the previous row is never reused.
                clsPatOperOrderTemp = null;
                int? nOperID = DataTransactionMethod.GetIntValue(clsrow[23]);
                string strPatientID = DataTransactionMethod.GetStrValue(clsrow[3]).ToString();
                int? nVisitID = DataTransactionMethod.GetIntValue(clsrow[22]);
                // Searches every order built so far, so rows for the same operation need not be
                // adjacent in the result, but the work grows with the square of the number of
                // orders. A match needs both IDs present on the row and on the existing order, so
                // a row with a null operation or visit ID always starts a new order.
                foreach (IHDPatOperationOrder clsTemp in clsListPatOperOrder)
                {
                    if (nOperID.HasValue && nVisitID.HasValue)
                    {
                        if (clsTemp.clsOperation.nOperID != null && clsTemp.clsOperation.nVisitID != null)
                        {
                            if (clsTemp.clsOperation.nOperID.Value == nOperID.Value && clsTemp.clsOperation.strPatientID == strPatientID && clsTemp.clsOperation.nVisitID.Value == nVisitID.Value)
                            {
                                clsPatOperOrderTemp = clsTemp;
                                break;
                            }
                        }
                    }
                }
                // No existing order matched, so a new order is built from this row's columns and
                // given this row's operation name as its first entry.
                if (clsPatOperOrderTemp == null)
                {
                    //数据库内容转换如对象
                    //手术记录对象
                    IHDPatOperationOrder clsPatOperOrderItem = new IHDPatOperationOrder();
                    //手术名称对象
                    IHDOperationName clsOperNameTemp = new IHDOperationName();

                    clsPatOperOrderItem.clsOperation.strNotesOnOperation = DataTransactionMethod.GetStrValue(clsrow[27]);     //手术备注		
                    clsPatOperOrderItem.clsOperation.nSequence = DataTransactionMethod.GetIntValue(clsrow[2]);     //条目号
                    clsPatOperOrderItem.clsOperation.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[0]);     //接台日期时间
                    clsPatOperOrderItem.clsOperation.eIsolationIndicator = (IHDEnumIsolationIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumIsolationIndicator>(DataTransactionMethod.GetIntValue(clsrow[11]));     //隔离指征
                    clsPatOperOrderItem.clsOperation.nVisitID = DataTransactionMethod.GetIntValue(clsrow[22]);     //住院次数
                    clsPatOperOrderItem.clsOperation.strAnesthesiaAssistant = DataTransactionMethod.GetStrValue(clsrow[19]);     //麻醉助手
                    clsPatOperOrderItem.clsOperation.strAnesthesiaDoctor = DataTransactionMethod.GetStrValue(clsrow[18]);     //麻醉医师
                    clsPatOperOrderItem.clsOperation.strAnesthesiaMethod = DataTransactionMethod.GetStrValue(clsrow[17]);     //麻醉方法
                    clsPatOperOrderItem.clsOperation.strBloodTranDoctor = DataTransactionMethod.GetStrValue(clsrow[20]);     //输血医生
                    clsPatOperOrderItem.clsOperation.strDeptStayed = DataTransactionMethod.GetStrValue(clsrow[7]);     //目前科室名称
                    clsPatOperOrderItem.clsOperation.strDiagBeforeOperation = DataTransactionMethod.GetStrValue(clsrow[8]);     //术前诊断
                    clsPatOperOrderItem.clsOperation.strFirstAssistant = DataTransactionMethod.GetStrValue(clsrow[13]);     //第一助手
                    clsPatOperOrderItem.clsOperation.strFourthAssistant = DataTransactionMethod.GetStrValue(clsrow[16]);     //第四助手
                    clsPatOperOrderItem.clsOperation.strOperatingRoom = DataTransactionMethod.GetStrValue(clsrow[24]);     //手术室间号
                    clsPatOperOrderItem.clsOperation.strOperationRoomName = DataTransactionMethod.GetStrValue(clsrow[25]);     //手术室名称
                    clsPatOperOrderItem.clsOperation.strOperatingRoomNo = DataTransactionMethod.GetStrValue(clsrow[1]);     //手术排程间号
                    clsPatOperOrderItem.clsOperation.strPatientID = DataTransactionMethod.GetStrValue(clsrow[3]);     //患者ID
                    clsPatOperOrderItem.clsOperation.strSecondAssistant = DataTransactionMethod.GetStrValue(clsrow[14]);     //第二助手
                    clsPatOperOrderItem.clsOperation.strSurgeon = DataTransactionMethod.GetStrValue(clsrow[12]);     //术者
                    clsPatOperOrderItem.clsOperation.strThirdAssistant = DataTransactionMethod.GetStrValue(clsrow[15]);     //第三助手
                    clsPatOperOrderItem.clsOperation.nOperID = DataTransactionMethod.GetIntValue(clsrow[23]);     //手术ID
                    // Column 28 maps 0 to Finished and 1 to Scheduled. A null column gives a null
                    // int?, which compares unequal to both, so null or any other value leaves
                    // eOperResultStatus unassigned here.
                    if (DataTransactionMethod.GetIntValue(clsrow[28]) == 0)
                        clsPatOperOrderItem.clsOperation.eOperResultStatus = IHDEnumOperationResultStatus.Finished;                         //手术状态
                    else if (DataTransactionMethod.GetIntValue(clsrow[28]) == 1)
                        clsPatOperOrderItem.clsOperation.eOperResultStatus = IHDEnumOperationResultStatus.Scheduled;
                    clsPatOperOrderItem.nBedNo = DataTransactionMethod.GetIntValue(clsrow[21]);     //床位号
                    clsPatOperOrderItem.strInpNo = DataTransactionMethod.GetStrValue(clsrow[4]);     //住院号
                    clsPatOperOrderItem.strSex = DataTransactionMethod.GetStrValue(clsrow[26]);     //性别
                    //年龄
                    if (clsrow[6] != null)
                    {
                        // Age is read only when the column is non-null, and is converted with
                        // Convert.ToInt32 instead of through DataTransactionMethod.
                        clsPatOperOrderItem.nAge = Convert.ToInt32(clsrow[6]);
                    }
                    clsPatOperOrderItem.strName = DataTransactionMethod.GetStrValue(clsrow[5]);     //姓名

                    // The operation name carries the same patient, visit and operation IDs as its
                    // parent order.
                    clsOperNameTemp.strOperation = DataTransactionMethod.GetStrValue(clsrow[10]);     //手术名称
                    clsOperNameTemp.nOperationNo = DataTransactionMethod.GetIntValue(clsrow[9]);     //手术名称序号
                    clsOperNameTemp.strPatientID = DataTransactionMethod.GetStrValue(clsrow[3]);     //患者ID
                    clsOperNameTemp.nVisitID = DataTransactionMethod.GetIntValue(clsrow[22]);     //住院次数
                    clsOperNameTemp.nOperID = DataTransactionMethod.GetIntValue(clsrow[23]);      //手术ID

                    // The name list is filled before the order is added. The list then holds the
                    // same order object, which lets later matching rows append names to it through
                    // clsPatOperOrderTemp.
                    clsPatOperOrderItem.clsOperation.clsListOperationName.Add(clsOperNameTemp);
                    clsListPatOperOrder.Add(clsPatOperOrderItem);
                }
                else
                {
                    //手术名称对象
                    IHDOperationName clsOperNameTemp = new IHDOperationName();

                    clsOperNameTemp.strOperation = DataTransactionMethod.GetStrValue(clsrow[10]);     //手术名称
                    clsOperNameTemp.nOperationNo = DataTransactionMethod.GetIntValue(clsrow[9]);     //手术名称序号
                    clsOperNameTemp.strPatientID = DataTransactionMethod.GetStrValue(clsrow[3]);     //患者ID
                    clsOperNameTemp.nVisitID = DataTransactionMethod.GetIntValue(clsrow[22]);     //住院次数
                    clsOperNameTemp.nOperID = DataTransactionMethod.GetIntValue(clsrow[23]);     //手术ID

                    // For a matched row only the operation-name columns are read and appended, and
                    // the row's other columns are ignored. The first row seen for an operation
                    // therefore decides its details.
                    clsPatOperOrderTemp.clsOperation.clsListOperationName.Add(clsOperNameTemp);
                }
            }
            // Counts distinct orders after merging, so several rows for one operation count once.
            nRet = clsListPatOperOrder.Count;
            return nRet;
        }

        /// <summary>
        /// 手术记录行数查询
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="nCount">行数</param>
        /// <returns>1成功</returns>
        public int SearchPatOperOrderCount(string strHql, ref int nCount)
        {
            int nRet = 0;
            object clsTempCount;
            // The query is expected to return a single scalar such as a COUNT. UniqueResult throws
            // if it yields more than one row.
            clsTempCount = session.CreateSQLQuery(strHql).UniqueResult();
            // A null result gives a null int?, and .Value then throws InvalidOperationException,
            // so the count query must always return a value.
            nCount = DataTransactionMethod.GetIntValue(clsTempCount).Value;
            // Returns 1 whenever no exception escapes. Failures surface as exceptions, not as 0.
            nRet = 1;
            return nRet;
        }


        /// <summary>
        /// 患者手术记录列表查询
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsListPatOperOrder">手术记录列表</param>
        /// <returns>列表记录数</returns>
        public int SearchPatOperOrder(string strHql, ref IHDPatOperationOrderList clsListPatOperOrder)
        {
            int nRet = 0;
            clsListPatOperOrder.Clear();                //清空患者手术列表
            string strOperID = null;                       //手术ID
            string strTriageNo = null;                     //病患的唯一标识号
            string strVisitID = null;                      //住院次数
            int nIndex = -1;                               //手术记录的角标 手术名称制式
            // Rows are merged only with the row just before them. A new order starts whenever the
            // operation ID (column 20), patient ID (column 28) or visit ID (column 38) differs
            // from the previous row. The query therefore has to return all rows of one operation
            // consecutively, for example by ordering on those columns, or one operation becomes
            // several orders.
            IList clsTempList = session.CreateSQLQuery(strHql).List();
            IEnumerator objEnumerator = clsTempList.GetEnumerator();
            while (objEnumerator.MoveNext())
            {
                object[] clsrow = (object[])objEnumerator.Current;

                // Keys are compared as strings, and a null int? turns into an empty string. Two
                // rows that both lack an operation ID therefore count as the same operation if
                // their other keys match. The tracking values start as null, so the first row
                // never equals them and always starts a new order.
                string strOperID_temp = DataTransactionMethod.GetIntValue(clsrow[20]).ToString();      //手术ID的临时变量	
                string strPatientID_temp = DataTransactionMethod.GetStrValue(clsrow[28]).ToString();       //病患的唯一标识号 临时变量
                string strVisitID_temp = DataTransactionMethod.GetIntValue(clsrow[38]).ToString();     //住院次数 临时变量
                if (strOperID != strOperID_temp || strTriageNo != strPatientID_temp || strVisitID != strVisitID_temp)
                {
                    //数据库内容转换如对象
                    //手术记录对象
                    IHDPatOperationOrder clsPatOperOrderItem = new IHDPatOperationOrder();
                    //手术名称对象
                    IHDOperationName clsOperNameTemp = new IHDOperationName();

                    // Every order built here is marked OnList whatever the row contains.
                    clsPatOperOrderItem.clsOperation.eOperResultStatus = IHDEnumOperationResultStatus.OnList;    //手术状态
                    clsPatOperOrderItem.clsOperation.dtAnesStartDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[0]);    //麻醉开始时间
                    clsPatOperOrderItem.clsOperation.strAnesthesiaAssistant = DataTransactionMethod.GetStrValue(clsrow[1]);    //麻醉助手
                    clsPatOperOrderItem.clsOperation.strAnesthesiaDoctor = DataTransactionMethod.GetStrValue(clsrow[2]);    //麻醉医师
                    clsPatOperOrderItem.clsOperation.strAnesthesiaMethod = DataTransactionMethod.GetStrValue(clsrow[3]);    //麻醉方法
                    clsPatOperOrderItem.clsOperation.dtArriveDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[4]);    //送达手术室时间
                    clsPatOperOrderItem.clsOperation.nBloodLossed = DataTransactionMethod.GetIntValue(clsrow[5]);    //出血量
                    clsPatOperOrderItem.clsOperation.strBloodTranDoctor = DataTransactionMethod.GetStrValue(clsrow[6]);    //输血医生
                    clsPatOperOrderItem.clsOperation.nBloodTransfered = DataTransactionMethod.GetIntValue(clsrow[7]);    //输血量
                    clsPatOperOrderItem.clsOperation.strDeptStayed = DataTransactionMethod.GetStrValue(clsrow[8]);    //目前科室名称
                    clsPatOperOrderItem.clsOperation.strDiagAfterOperation = DataTransactionMethod.GetStrValue(clsrow[9]);    //术后诊断
                    clsPatOperOrderItem.clsOperation.strDiagBeforeOperation = DataTransactionMethod.GetStrValue(clsrow[10]);    //术前诊断
                    clsPatOperOrderItem.clsOperation.eEmergencyIndicator = (IHDEnumEmergencyIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumEmergencyIndicator>(DataTransactionMethod.GetIntValue(clsrow[11]));    //急诊指征
                    clsPatOperOrderItem.clsOperation.dtEndDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[12]);    //手术结束时间
                    clsPatOperOrderItem.clsOperation.strFirstAssistant = DataTransactionMethod.GetStrValue(clsrow[13]);    //第一助手
                    clsPatOperOrderItem.clsOperation.strFirstOperationNurse = DataTransactionMethod.GetStrValue(clsrow[14]);    //巡回护士
                    clsPatOperOrderItem.clsOperation.strFirstSupplyNurse = DataTransactionMethod.GetStrValue(clsrow[15]);    //器械护士
                    clsPatOperOrderItem.clsOperation.strFourthAssistant = DataTransactionMethod.GetStrValue(clsrow[16]);    //第四助手
                    clsPatOperOrderItem.clsOperation.nInFluidsAmount = DataTransactionMethod.GetIntValue(clsrow[17]);    //输液量
                    clsPatOperOrderItem.clsOperation.eIsolationIndicator = (IHDEnumIsolationIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumIsolationIndicator>(DataTransactionMethod.GetIntValue(clsrow[18]));    //隔离指征
                    clsPatOperOrderItem.clsOperation.eNurseShiftIndicator = (IHDEnumNurseShiftIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumNurseShiftIndicator>(DataTransactionMethod.GetIntValue(clsrow[19]));    //护理交接班指征
                    clsPatOperOrderItem.clsOperation.nOperID = DataTransactionMethod.GetIntValue(clsrow[20]);    //手术ID
                    clsPatOperOrderItem.clsOperation.strOperatingDept = DataTransactionMethod.GetStrValue(clsrow[21]);   //手术室科室
                    clsPatOperOrderItem.clsOperation.strOperatingRoomNo = DataTransactionMethod.GetStrValue(clsrow[22]);    //手术室间号
                    clsPatOperOrderItem.clsOperation.strOperatingRoom = DataTransactionMethod.GetStrValue(clsrow[23]);    //手术室名称
                    // Operation class is read as a character, while the other enum columns are
                    // read as integers.
                    clsPatOperOrderItem.clsOperation.eOperationClass = (IHDEnumOperationClass?)DataTransactionMethod.GetEnumValue<IHDEnumOperationClass>(DataTransactionMethod.GetCharValue(clsrow[24]));    //手术分类
                    clsPatOperOrderItem.clsOperation.strOperationScale = DataTransactionMethod.GetStrValue(clsrow[25]);    //手术规模
                    clsPatOperOrderItem.clsOperation.nOutFluidsAmount = DataTransactionMethod.GetIntValue(clsrow[26]);    //输出量
                    clsPatOperOrderItem.clsOperation.strPatientCondition = DataTransactionMethod.GetStrValue(clsrow[27]);    //患者所属
                    clsPatOperOrderItem.clsOperation.strPatientID = DataTransactionMethod.GetStrValue(clsrow[28]);    //患者ID
                    clsPatOperOrderItem.clsOperation.dtReturnDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[29]);    //送回病房时间
                    clsPatOperOrderItem.clsOperation.eSatisfactionDegree = (IHDEnumSatisfactionDegree?)DataTransactionMethod.GetEnumValue<IHDEnumSatisfactionDegree>(DataTransactionMethod.GetIntValue(clsrow[30]));    //满意度
                    clsPatOperOrderItem.clsOperation.strSecondAssistant = DataTransactionMethod.GetStrValue(clsrow[31]);    //第二助手
                    clsPatOperOrderItem.clsOperation.strSecondOperationNurse = DataTransactionMethod.GetStrValue(clsrow[32]);    //副巡回护士
                    clsPatOperOrderItem.clsOperation.strSecondSupplyNurse = DataTransactionMethod.GetStrValue(clsrow[33]);    //副器械护士
                    clsPatOperOrderItem.clsOperation.eSmoothIndicator = (IHDEnumSmoothIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumSmoothIndicator>(DataTransactionMethod.GetIntValue(clsrow[34]));    //手术顺利情况指征
                    clsPatOperOrderItem.clsOperation.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[35]);    //手术开始时间
                    clsPatOperOrderItem.clsOperation.strSurgeon = DataTransactionMethod.GetStrValue(clsrow[36]);    //术者
                    clsPatOperOrderItem.clsOperation.strThirdAssistant = DataTransactionMethod.GetStrValue(clsrow[37]);    //第三助手
                    clsPatOperOrderItem.clsOperation.nVisitID = DataTransactionMethod.GetIntValue(clsrow[38]);    //住院次数	 
                    clsOperNameTemp.strOperationCode = DataTransactionMethod.GetStrValue(clsrow[39]);    //手术名称代码
                    // Scale is copied with ToString only when present, so a null column leaves
                    // strOperatonScale unset on the name.
                    if (clsrow[40] != null)
                    {
                        clsOperNameTemp.strOperatonScale = clsrow[40].ToString();    //手术级别（手术规模）
                    }
                    clsOperNameTemp.strOperation = DataTransactionMethod.GetStrValue(clsrow[41]);    //手术名称            
                    clsOperNameTemp.nOperationNo = DataTransactionMethod.GetIntValue(clsrow[42]);     //手术名称序号 
                    clsOperNameTemp.strWoundGrade = DataTransactionMethod.GetStrValue(clsrow[43]);    //切口等级
                    clsPatOperOrderItem.strSex = DataTransactionMethod.GetStrValue(clsrow[44]);    //性别
                    clsPatOperOrderItem.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(clsrow[45]);    //出生日期
                    clsPatOperOrderItem.strInpNo = DataTransactionMethod.GetStrValue(clsrow[46]);    //住院号
                    clsPatOperOrderItem.nBedNo = DataTransactionMethod.GetIntValue(clsrow[47]);    //床位号
                    clsPatOperOrderItem.strBedLabel = DataTransactionMethod.GetStrValue(clsrow[48]);    //病床标签
                    clsPatOperOrderItem.strName = DataTransactionMethod.GetStrValue(clsrow[49]);    //姓名
                    clsPatOperOrderItem.clsOperation.strDeptStayedName = DataTransactionMethod.GetStrValue(clsrow[50]);    //手术室科室名称
                    if (clsrow[51] != null)
                    {
                        clsPatOperOrderItem.clsOperation.strOperationRoomName = clsrow[51].ToString();    //手术过程中所使用的手术室名称
                    }
                    if (clsrow[52] != null)
                    {
                        clsPatOperOrderItem.clsOperation.strOperationDeptName = clsrow[52].ToString();    //手术室科室名称
                    }
                    //年龄
                    if (clsrow[53] != null)
                    {
                        // Age is converted only when non-null, so a null column leaves nAge as the
                        // new object had it.
                        clsPatOperOrderItem.nAge = Convert.ToInt32(clsrow[53]);
                    }
                    clsPatOperOrderItem.clsOperation.strNotesOnOperation = DataTransactionMethod.GetStrValue(clsrow[54]);    //手术备注
                    clsPatOperOrderItem.clsOperation.nSequence = DataTransactionMethod.GetIntValue(clsrow[55]);    //手术条目号
                    clsPatOperOrderItem.clsOperation.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[56]);    //申请时间		
                    clsPatOperOrderItem.clsOperation.strReqBy = DataTransactionMethod.GetStrValue(clsrow[57]);    //申请医师
                    clsPatOperOrderItem.clsOperation.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[58]);    //接台日期时间
                    clsPatOperOrderItem.strDiagnosis = DataTransactionMethod.GetStrValue(clsrow[59]);    //诊断

                    clsOperNameTemp.strPatientID = DataTransactionMethod.GetStrValue(clsrow[28]);     //患者ID
                    clsOperNameTemp.nVisitID = DataTransactionMethod.GetIntValue(clsrow[38]);     //住院次数
                    clsOperNameTemp.nOperID = DataTransactionMethod.GetIntValue(clsrow[20]);      //手术ID

                    // The first operation name goes in before the order joins the list.
                    clsPatOperOrderItem.clsOperation.clsListOperationName.Add(clsOperNameTemp);
                    clsListPatOperOrder.Add(clsPatOperOrderItem);
                    // nIndex always points at the order just added, so it equals Count - 1, and
                    // the else branch below appends to that order.
                    nIndex = nIndex + 1;
                    // This row's key is kept for comparison with the next row.
                    strOperID = strOperID_temp;
                    strTriageNo = strPatientID_temp;
                    strVisitID = strVisitID_temp;
                }
                else
                {
                    //手术名称对象
                    IHDOperationName clsOperNameTemp = new IHDOperationName();
                    // Continuation row for the same operation: only the operation-name columns 39
                    // to 43 and the key IDs are read. The row's other columns are neither compared
                    // with nor copied onto the stored order.
                    clsOperNameTemp.strOperation = DataTransactionMethod.GetStrValue(clsrow[41]);           //手术名称   
                    clsOperNameTemp.strOperationCode = DataTransactionMethod.GetStrValue(clsrow[39]);  //手术名称代码
                    if (clsrow[40] != null)
                    {
                        clsOperNameTemp.strOperatonScale = clsrow[40].ToString();    //手术级别（手术规模）
                    }
                    clsOperNameTemp.strWoundGrade = DataTransactionMethod.GetStrValue(clsrow[43]);    //切口等级
                    clsOperNameTemp.nOperationNo = DataTransactionMethod.GetIntValue(clsrow[42]);     //手术名称序号 
                    clsOperNameTemp.strPatientID = DataTransactionMethod.GetStrValue(clsrow[28]);     //患者ID
                    clsOperNameTemp.nVisitID = DataTransactionMethod.GetIntValue(clsrow[38]);     //住院次数
                    clsOperNameTemp.nOperID = DataTransactionMethod.GetIntValue(clsrow[20]);     //手术ID

                    // nIndex is never -1 here, because the first row always takes the branch
                    // above.
                    clsListPatOperOrder[nIndex].clsOperation.clsListOperationName.Add(clsOperNameTemp);
                }
            }
            // Counts merged orders, not rows, so an operation spread over three consecutive rows
            // counts once.
            nRet = clsListPatOperOrder.Count;
            return nRet;
        }

        /// <summary>
        /// 患者手术记录排班列表查询
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsListPatOperOrder">手术记录排班列表</param>
        /// <returns>列表记录数</returns>
        public int SearchSchedulePatOperOrder(string strHql, ref IHDPatOperationOrderList clsListPatOperOrder)
        {
            int nRet = 0;
            clsListPatOperOrder.Clear();                //清空患者手术列表
            string strOperID = null;                       //手术ID
            string strTriageNo = null;                     //病患的唯一标识号
            string strVisitID = null;                      //住院次数
            int nIndex = -1;                               //手术记录的角标 手术名称制式
            // Uses the same consecutive-row merging as SearchPatOperOrder but a different column
            // layout: operation ID in column 43, patient ID in 16, visit ID in 22, and
            // operation-name fields in 23 to 25. Rows of one operation must again be adjacent in
            // the result.
            IList clsTempList = session.CreateSQLQuery(strHql).List();
            IEnumerator objEnumerator = clsTempList.GetEnumerator();
            while (objEnumerator.MoveNext())
            {
                object[] clsrow = (object[])objEnumerator.Current;
                // A null ID becomes an empty key string here too, and the first row always starts
                // a new order because the tracking values begin as null.
                string strOperID_temp = DataTransactionMethod.GetIntValue(clsrow[43]).ToString();      //手术ID的临时变量			
                string strPatientID_temp = DataTransactionMethod.GetStrValue(clsrow[16]).ToString();       //病患的唯一标识号 临时变量
                string strVisitID_temp = DataTransactionMethod.GetIntValue(clsrow[22]).ToString();     //住院次数 临时变量
                if (strOperID != strOperID_temp || strTriageNo != strPatientID_temp || strVisitID != strVisitID_temp)
                {
                    //数据库内容转换如对象
                    //手术记录对象
                    IHDPatOperationOrder clsPatOperOrderItem = new IHDPatOperationOrder();
                    //手术名称对象
                    IHDOperationName clsOperNameTemp = new IHDOperationName();
                    /*手术记录*/
                    clsPatOperOrderItem.clsOperation.strAnesthesiaAssistant = DataTransactionMethod.GetStrValue(clsrow[0]);     //麻醉助手
                    clsPatOperOrderItem.clsOperation.strAnesthesiaDoctor = DataTransactionMethod.GetStrValue(clsrow[1]);     //麻醉医师
                    clsPatOperOrderItem.clsOperation.strAnesthesiaMethod = DataTransactionMethod.GetStrValue(clsrow[2]);     //麻醉方法
                    clsPatOperOrderItem.clsOperation.strBloodTranDoctor = DataTransactionMethod.GetStrValue(clsrow[3]);     //输血医生
                    clsPatOperOrderItem.clsOperation.strDeptStayed = DataTransactionMethod.GetStrValue(clsrow[4]);     //目前科室名称
                    clsPatOperOrderItem.clsOperation.strDiagBeforeOperation = DataTransactionMethod.GetStrValue(clsrow[5]);     //术前诊断
                    clsPatOperOrderItem.clsOperation.strFirstAssistant = DataTransactionMethod.GetStrValue(clsrow[6]);     //第一助手
                    clsPatOperOrderItem.clsOperation.strFirstOperationNurse = DataTransactionMethod.GetStrValue(clsrow[7]);     //巡回护士
                    clsPatOperOrderItem.clsOperation.strFirstSupplyNurse = DataTransactionMethod.GetStrValue(clsrow[8]);     //器械护士
                    clsPatOperOrderItem.clsOperation.strFourthAssistant = DataTransactionMethod.GetStrValue(clsrow[9]);     //第四助手
                    clsPatOperOrderItem.clsOperation.eIsolationIndicator = (IHDEnumIsolationIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumIsolationIndicator>(DataTransactionMethod.GetIntValue(clsrow[10]));     //隔离指征
                    clsPatOperOrderItem.clsOperation.strOperatingDept = DataTransactionMethod.GetStrValue(clsrow[11]);     //手术室科室
                    clsPatOperOrderItem.clsOperation.strOperatingRoomNo = DataTransactionMethod.GetStrValue(clsrow[12]);     //手术室间号
                    clsPatOperOrderItem.clsOperation.strOperatingRoom = DataTransactionMethod.GetStrValue(clsrow[13]);     //手术室名称
                    clsPatOperOrderItem.clsOperation.strOperationScale = DataTransactionMethod.GetStrValue(clsrow[14]);     //手术规模
                    clsPatOperOrderItem.clsOperation.strPatientCondition = DataTransactionMethod.GetStrValue(clsrow[15]);     //患者所属
                    clsPatOperOrderItem.clsOperation.strPatientID = DataTransactionMethod.GetStrValue(clsrow[16]);     //患者ID
                    // The name's patient, visit and operation IDs are copied as each key column is
                    // read, so they match the parent order.
                    clsOperNameTemp.strPatientID = DataTransactionMethod.GetStrValue(clsrow[16]);     //患者ID
                    clsPatOperOrderItem.clsOperation.strSecondAssistant = DataTransactionMethod.GetStrValue(clsrow[17]);     //第二助手
                    clsPatOperOrderItem.clsOperation.strSecondOperationNurse = DataTransactionMethod.GetStrValue(clsrow[18]);     //副巡回护士
                    clsPatOperOrderItem.clsOperation.strSecondSupplyNurse = DataTransactionMethod.GetStrValue(clsrow[19]);     //副器械护士
                    clsPatOperOrderItem.clsOperation.strSurgeon = DataTransactionMethod.GetStrValue(clsrow[20]);     //术者
                    clsPatOperOrderItem.clsOperation.strThirdAssistant = DataTransactionMethod.GetStrValue(clsrow[21]);     //第三助手
                    clsPatOperOrderItem.clsOperation.nVisitID = DataTransactionMethod.GetIntValue(clsrow[22]);     //住院次数	
                    clsOperNameTemp.nVisitID = DataTransactionMethod.GetIntValue(clsrow[22]);     //住院次数
                    if (clsrow[23] != null)
                    {
                        clsOperNameTemp.strOperatonScale = clsrow[23].ToString();     //手术级别（手术规模）
                    }
                    clsOperNameTemp.strOperation = DataTransactionMethod.GetStrValue(clsrow[24]);     //手术名称            
                    clsOperNameTemp.nOperationNo = DataTransactionMethod.GetIntValue(clsrow[25]);     //手术名称序号 
                    clsPatOperOrderItem.strSex = DataTransactionMethod.GetStrValue(clsrow[26]);     //性别
                    clsPatOperOrderItem.dtDateOfBirth = DataTransactionMethod.GetDateTimeValue(clsrow[27]);     //出生日期
                    clsPatOperOrderItem.strInpNo = DataTransactionMethod.GetStrValue(clsrow[28]);     //住院号
                    clsPatOperOrderItem.nBedNo = DataTransactionMethod.GetIntValue(clsrow[29]);     //床位号
                    clsPatOperOrderItem.strBedLabel = DataTransactionMethod.GetStrValue(clsrow[30]);     //病床标签
                    clsPatOperOrderItem.strName = DataTransactionMethod.GetStrValue(clsrow[31]);     //姓名
                    clsPatOperOrderItem.clsOperation.strDeptStayedName = DataTransactionMethod.GetStrValue(clsrow[32]);     //手术室科室名称
                    if (clsrow[33] != null)
                    {
                        clsPatOperOrderItem.clsOperation.strOperationRoomName = clsrow[33].ToString();     //手术过程中所使用的手术室名称
                    }
                    if (clsrow[34] != null)
                    {
                        clsPatOperOrderItem.clsOperation.strOperationDeptName = clsrow[34].ToString();    //手术室科室名称
                    }
                    //年龄
                    if (clsrow[35] != null)
                    {
                        clsPatOperOrderItem.nAge = Convert.ToInt32(clsrow[35]);
                    }
                    // Column 36 maps 0 to Finished and 1 to Scheduled. Any other value, including
                    // null, leaves the status unassigned here, whereas SearchPatOperOrder always
                    // sets OnList.
                    if (DataTransactionMethod.GetIntValue(clsrow[36]) == 0)
                        clsPatOperOrderItem.clsOperation.eOperResultStatus = IHDEnumOperationResultStatus.Finished;    //手术状态
                    else if (DataTransactionMethod.GetIntValue(clsrow[36]) == 1)
                        clsPatOperOrderItem.clsOperation.eOperResultStatus = IHDEnumOperationResultStatus.Scheduled;
                    clsPatOperOrderItem.clsOperation.strReqBy = DataTransactionMethod.GetStrValue(clsrow[37]);    //申请医师
                    clsPatOperOrderItem.clsOperation.strNotesOnOperation = DataTransactionMethod.GetStrValue(clsrow[38]);    //手术备注
                    clsPatOperOrderItem.clsOperation.strErrorComment = DataTransactionMethod.GetStrValue(clsrow[39]);    //错误原因
                    clsPatOperOrderItem.clsOperation.nSequence = DataTransactionMethod.GetIntValue(clsrow[40]);    //条目号
                    clsPatOperOrderItem.clsOperation.dtReqDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[41]);    //申请日期时间
                    clsPatOperOrderItem.clsOperation.dtScheduleDateTime = DataTransactionMethod.GetDateTimeValue(clsrow[42]);    //接台日期时间
                    clsPatOperOrderItem.clsOperation.nOperID = DataTransactionMethod.GetIntValue(clsrow[43]);     //手术ID
                    clsOperNameTemp.nOperID = DataTransactionMethod.GetIntValue(clsrow[43]);      //手术ID
                    clsPatOperOrderItem.clsOperation.clsListOperationName.Add(clsOperNameTemp);
                    clsListPatOperOrder.Add(clsPatOperOrderItem);
                    // Keeps nIndex equal to Count - 1 so continuation rows reach this order.
                    nIndex = nIndex + 1;
                    strOperID = strOperID_temp;
                    strTriageNo = strPatientID_temp;
                    strVisitID = strVisitID_temp;
                }
                else
                {
                    //手术名称对象
                    IHDOperationName clsOperNameTemp = new IHDOperationName();
                    // Continuation rows set name, scale, name number and the key IDs. This layout
                    // reads no operation code or wound grade for any name.
                    clsOperNameTemp.strOperation = DataTransactionMethod.GetStrValue(clsrow[24]);     //手术名称     
                    if (clsrow[23] != null)
                    {
                        clsOperNameTemp.strOperatonScale = clsrow[23].ToString();    //手术级别（手术规模）
                    }
                    clsOperNameTemp.strPatientID = DataTransactionMethod.GetStrValue(clsrow[16]);     //患者ID
                    clsOperNameTemp.nVisitID = DataTransactionMethod.GetIntValue(clsrow[22]);     //住院次数
                    clsOperNameTemp.nOperationNo = DataTransactionMethod.GetIntValue(clsrow[25]);     //手术名称序号 
                    clsOperNameTemp.nOperID = DataTransactionMethod.GetIntValue(clsrow[43]);     //手术ID
                    // Appends to the order created for the first row of this run of matching rows.
                    clsListPatOperOrder[nIndex].clsOperation.clsListOperationName.Add(clsOperNameTemp);
                }
            }
            // The result is the number of merged orders.
            nRet = clsListPatOperOrder.Count;
            return nRet;
        }
    }
}
