/*
 * Runs charge-related database work through the NHibernate session inherited from BaseDAO. Two
 * stored procedures, one for item pricing and one for the prepayment balance, both go through
 * TakeExecProc. That method builds an ADO.NET command on the session's connection, joins any
 * active session transaction and copies output values back by name. The remaining readers run a
 * caller-built native SQL or HQL string and map each row into model objects by column position.
 * Most of them clear and refill the caller's list and return the number of entries added.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDChargeInfo
{
    /// <summary>
    /// 费用DAO类
    /// </summary>
    public class IHDChargeInfoDAO : BaseDAO
    {

        #region 构造函数

        /// <summary>
        /// Hands the session to BaseDAO; every method here reaches the database through that
        /// inherited session, so it must remain open while this object is in use.
        /// </summary>
        public IHDChargeInfoDAO(ISession session) : base(session)
        {

        }

        #endregion

        #region 其他方法

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="strProcName">存储过程名</param>
        /// <param name="inParamList">输入参数列表</param>
        /// <param name="outParamList">输出参数列表</param>
        /// <returns></returns>
        private int TakeExecProc(string strProcName, Dictionary<string, object> inParamList, ref Dictionary<string, object> outParamList)
        {
            // Keeps each output parameter object keyed by name, so its value can be read back
            // after execution; the caller's dictionary only holds plain values.
            Dictionary<string, IDbDataParameter> params1 = new Dictionary<string, IDbDataParameter>();
            int affectObjectNumber = 0;

            // The command is built directly on the session's connection, so the stored procedure
            // runs as a raw ADO.NET call with no NHibernate mapping involved.
            IDbCommand command = session.Connection.CreateCommand();

            // Enlisting attaches the command to the session's running transaction, so its work
            // commits or rolls back together with the session's other work. The cast to DbCommand
            // only happens when a transaction is active, and it throws if the provider's command
            // is not a DbCommand.
            if (session.Transaction != null && session.Transaction.IsActive)
                session.Transaction.Enlist((System.Data.Common.DbCommand)command);

            command.CommandText = strProcName;
            command.CommandType = CommandType.StoredProcedure;

            IDbDataParameter parameterInner;
            // Input parameters keep the ADO.NET default direction, Input. Each key is used as the
            // parameter name exactly as written, with no prefix added, so keys must match the
            // procedure's parameter names.
            foreach (KeyValuePair<string, object> one in inParamList)
            {
                parameterInner = command.CreateParameter();
                parameterInner.ParameterName = one.Key;
                parameterInner.Value = one.Value;
                command.Parameters.Add(parameterInner);
            }

            IDbDataParameter parameterOutter;
            // Each seed value from the caller becomes the parameter's starting value before
            // execution. The same parameter object is remembered in params1, so the value the
            // procedure writes can be collected afterwards.
            foreach (KeyValuePair<string, object> one in outParamList)
            {
                parameterOutter = command.CreateParameter();
                parameterOutter.ParameterName = one.Key;
                parameterOutter.Value = one.Value;
                parameterOutter.Direction = ParameterDirection.Output;

                command.Parameters.Add(parameterOutter);
                params1.Add(one.Key, parameterOutter); //存储ADOparms
            }

            // The count from ExecuteNonQuery is what the public wrappers return unchanged; output
            // values are readable only after this call completes.
            affectObjectNumber = command.ExecuteNonQuery();

            // Indexer assignment replaces the seed stored under each key. Every key in params1
            // came from outParamList, so no new keys appear and the caller reads results under the
            // same names it seeded.
            foreach (KeyValuePair<string, IDbDataParameter> one in params1)
                outParamList[one.Key] = one.Value.Value; //将ADOparm值重新装到出参列表中，其内部已赋值  

            return affectObjectNumber;
        }

        /// <summary>
        /// 根据新项目取得项目时点价格
        /// </summary>
        /// <param name="strChargeType">费用类别</param>
        /// <param name="eChargeItemClass">项目类</param>
        /// <param name="strChargeItemCode">项目代码</param>
        /// <param name="strChargeItemSpec">项目规格</param>
        /// <param name="strUnits">单位</param>
        /// <param name="dCosts">成本</param>
        /// <param name="dCharges">价格</param>
        /// <param name="nSuccess">成功标志</param>
        /// <returns>存储过程执行结果</returns>
        public int CalcChargePrice(string strChargeType, IHDEnumChargeItemClass eChargeItemClass,
                                    string strChargeItemCode, string strChargeItemSpec, string strUnits,
                                    ref double dCosts, ref double dCharges, ref int nSuccess)
        {
            int nRetVal = 0;

            // Input names and the procedure name must match the database definition; the five
            // values are passed through unchanged except the item class.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("m_charge_type", strChargeType);
            // The enum's numeric value is cast to a UTF-16 character and sent as a one-character
            // string. For example, a member whose value is 65 is sent as "A". The list readers
            // below map the other way, reading the class column as a char and converting it back
            // to the enum.
            parms.Add("m_charge_item_class", ((char)eChargeItemClass).ToString());
            parms.Add("m_charge_item_code", strChargeItemCode);
            parms.Add("m_charge_item_spec", strChargeItemSpec);
            parms.Add("m_charge_item_unit", strUnits);

            // These three keys are the output parameters; 0.0 is only their value before the call
            // and is overwritten with what the procedure returns.
            Dictionary<string, object> ret = new Dictionary<string, object>();
            ret.Add("m_costs", 0.0);
            ret.Add("m_charges", 0.0);
            ret.Add("m_success", 0.0);

            nRetVal = TakeExecProc("CALC_CHARGE_PRICE_PROC", parms, ref ret);
            // Each conversion is unwrapped with .Value, so the ref outputs receive plain numbers.
            // The success flag is seeded as a double but read back through GetIntValue.
            dCosts = DataTransactionMethod.GetDoubleValue(ret["m_costs"]).Value;
            dCharges = DataTransactionMethod.GetDoubleValue(ret["m_charges"]).Value;
            nSuccess = DataTransactionMethod.GetIntValue(ret["m_success"]).Value;

            return nRetVal;
        }

        /// <summary>
        /// 计算病人费用类别预交金差额
        /// </summary>
        /// <param name="strPatientID">病人编号</param>
        /// <param name="nVisitID">住院次数</param>
        /// <param name="strChargeType">费用类别</param>
        /// <param name="dPrepay">预交金差额</param>
        /// <param name="dTotalCharges">费用合计</param>
        /// <param name="dSelfCharges">自费费用</param>
        /// <param name="nContinueOperationFlag">继续操作标志，0-提示；1-继续；</param>
        /// <returns>存储过程执行结果</returns>
        public int GetPostageDue(string strPatientID, int? nVisitID, string strChargeType,
                                    ref double? dPrepay, ref double? dTotalCharges, ref double? dSelfCharges, ref int? nContinueOperationFlag)
        {
            int nRetVal = 0;

            // nVisitID is boxed as given, so a null int? becomes a null parameter value rather
            // than a number.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms.Add("patient", strPatientID);
            parms.Add("visit", nVisitID);
            parms.Add("charge_type", strChargeType);

            // Three amounts are seeded as doubles and the continue flag as the int 0; all four are
            // overwritten by inp_prepay_calc's outputs.
            Dictionary<string, object> ret = new Dictionary<string, object>();
            ret.Add("prepay_costs", 0.0);
            ret.Add("total_charges", 0.0);
            ret.Add("self_charges", 0.0);
            ret.Add("continue_operation_flag", 0);

            nRetVal = TakeExecProc("inp_prepay_calc", parms, ref ret);
            // Unlike CalcChargePrice, the converted values are stored without unwrapping, so the
            // nullable ref outputs can carry an absent value back to the caller.
            dPrepay = DataTransactionMethod.GetDoubleValue(ret["prepay_costs"]);
            dTotalCharges = DataTransactionMethod.GetDoubleValue(ret["total_charges"]);
            dSelfCharges = DataTransactionMethod.GetDoubleValue(ret["self_charges"]);
            nContinueOperationFlag = DataTransactionMethod.GetIntValue(ret["continue_operation_flag"]);

            return nRetVal;
        }

        /// <summary>
        /// 从数据库取单据ID
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>真实单据ID</returns>
        public long FetchSeriesNo(string strSql)
        {
            long lRetVal = -1;

            // The caller's SQL must yield a single value; UniqueResult returns that one value, and
            // NHibernate throws if the query produces more than one row.
            object val = session.CreateSQLQuery(strSql).UniqueResult();
            // The result is converted as a double and then cast to long, which truncates toward
            // zero. For example, 1024.0 becomes 1024, and 12.9 would become 12.
            lRetVal = (long)DataTransactionMethod.TakeUniqueResultTransfer<double>(val);

            return lRetVal;
        }

        /// <summary>
        /// 二次计价费用明细
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListIHDPatChargeInfoForCalculate">二次计价费用明细列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetCalculateList(string strQry, ref IHDPatChargeInfoForCalculateList clsListIHDPatChargeInfoForCalculate)
        {
            int nRetTvalue = 0;

            // CreateSQLQuery runs native SQL, so column indexes follow the SELECT list of strQry.
            // Each row must come back as an object array, which means the query has to select
            // several columns.
            IList lstResult = session.CreateSQLQuery(strQry).List();

            // The caller's list is emptied first, so the return value equals the number of rows
            // read and an empty result leaves an empty list and returns 0.
            clsListIHDPatChargeInfoForCalculate.Clear();
            IHDPatChargeInfoForCalculate clsIHDPatChargeInfoForCalculate = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDPatChargeInfoForCalculate = new IHDPatChargeInfoForCalculate();
                clsIHDPatChargeInfoForCalculate.strChargeItemClass = DataTransactionMethod.GetStrValue(objRow[0]);
                clsIHDPatChargeInfoForCalculate.strItemName = DataTransactionMethod.GetStrValue(objRow[1]);
                clsIHDPatChargeInfoForCalculate.strItemSpec = DataTransactionMethod.GetStrValue(objRow[2]);
                clsIHDPatChargeInfoForCalculate.strUnits = DataTransactionMethod.GetStrValue(objRow[3]);
                clsIHDPatChargeInfoForCalculate.strClassOnReckoning = DataTransactionMethod.GetStrValue(objRow[4]);
                clsIHDPatChargeInfoForCalculate.strDeptName = DataTransactionMethod.GetStrValue(objRow[5]);
                // This reader takes eleven columns; column 6 fills strDeptName_Perform and column
                // 10 fills dFCCharges_Perform. GetPatChargeInfoForCalculateList instead reads
                // column 6 as strFCType and stops at column 9.
                clsIHDPatChargeInfoForCalculate.strDeptName_Perform = DataTransactionMethod.GetStrValue(objRow[6]);
                clsIHDPatChargeInfoForCalculate.dAmount = DataTransactionMethod.GetDoubleValue(objRow[7]);
                clsIHDPatChargeInfoForCalculate.dCharges = DataTransactionMethod.GetDoubleValue(objRow[8]);
                clsIHDPatChargeInfoForCalculate.dFCCharges = DataTransactionMethod.GetDoubleValue(objRow[9]);
                clsIHDPatChargeInfoForCalculate.dFCCharges_Perform = DataTransactionMethod.GetDoubleValue(objRow[10]);

                clsListIHDPatChargeInfoForCalculate.Add(clsIHDPatChargeInfoForCalculate);
            }

            nRetTvalue = clsListIHDPatChargeInfoForCalculate.Count;

            return nRetTvalue;
        }

        /// <summary>
        /// 病人费用明细查询
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListPatchargeInfo">病人费用明细列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetChargeDetailList(string strQry, ref IHDChargeDetailList clsListPatchargeInfo)
        {
            int nRetTvalue = 0;

            // Eight native SQL columns are read; positions 0 to 2 are amount, charges and costs,
            // and the text fields follow from position 4.
            IList lstResult = session.CreateSQLQuery(strQry).List();

            clsListPatchargeInfo.Clear();
            IHDChargeDetail clsIHDChargeDetail = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDChargeDetail = new IHDChargeDetail();
                clsIHDChargeDetail.dAmount = DataTransactionMethod.GetDoubleValue(objRow[0]);
                clsIHDChargeDetail.dCharges = DataTransactionMethod.GetDoubleValue(objRow[1]);
                clsIHDChargeDetail.dCosts = DataTransactionMethod.GetDoubleValue(objRow[2]);
                // Column 3 is read as a single character and mapped to IHDEnumChargeItemClass;
                // column 7 holds the item class again as a plain string.
                clsIHDChargeDetail.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objRow[3]));
                clsIHDChargeDetail.strItemName = DataTransactionMethod.GetStrValue(objRow[4]);
                clsIHDChargeDetail.strItemSpec = DataTransactionMethod.GetStrValue(objRow[5]);
                clsIHDChargeDetail.strUnits = DataTransactionMethod.GetStrValue(objRow[6]);
                clsIHDChargeDetail.strChargeItemClass = DataTransactionMethod.GetStrValue(objRow[7]);

                clsListPatchargeInfo.Add(clsIHDChargeDetail);
            }

            nRetTvalue = clsListPatchargeInfo.Count;

            return nRetTvalue;

        }

        /// <summary>
        /// 查询医师出院费用
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsDeptDischargeCosts">查询结果</param>
        /// <returns>成功 1，失败 0</returns>
        public int GetDeptDischargeCosts(string strQry, ref IHDDeptDischargeCosts clsDeptDischargeCosts)
        {
            int nRetTvalue = 0;

            // CreateQuery runs HQL rather than native SQL, so strQry must be written against
            // mapped entities; rows are still read by position.
            IList lstResult = session.CreateQuery(strQry).List();

            // The caller's object is filled in place rather than replaced. If several rows come
            // back, each overwrites the same three fields, so the last row's values remain.
            foreach (IList objRow in lstResult)
            {
                clsDeptDischargeCosts.strDeptDischargeFromName = DataTransactionMethod.GetStrValue(objRow[0]);
                clsDeptDischargeCosts.dReducedCosts = DataTransactionMethod.GetDoubleValue(objRow[1]);
                clsDeptDischargeCosts.dCharges = DataTransactionMethod.GetDoubleValue(objRow[2]);
                // The result is 1 as soon as any row is read and stays 0 for an empty result, in
                // which case the object keeps whatever it held before.
                nRetTvalue = 1;
            }
            return nRetTvalue;
        }

        /// <summary>
        /// 查询医师出院费用明细
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListDeptDischargeCostsDetail">查询结果</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetDeptDischargeCostsDetail(string strQry, ref IHDDeptDischargeCostsDetailList clsListDeptDischargeCostsDetail)
        {
            int nRetTvalue = 0;

            // This HQL reader expects two columns per row: the fee class name at 0 and the payment
            // amount at 1.
            IList lstResult = session.CreateQuery(strQry).List();

            clsListDeptDischargeCostsDetail.Clear();
            IHDDeptDischargeCostsDetail clsIHDDeptDischargeCostsDetail = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDDeptDischargeCostsDetail = new IHDDeptDischargeCostsDetail();
                clsIHDDeptDischargeCostsDetail.strFeeClassName = DataTransactionMethod.GetStrValue(objRow[0]);
                clsIHDDeptDischargeCostsDetail.dPayments = DataTransactionMethod.GetDoubleValue(objRow[1]);

                clsListDeptDischargeCostsDetail.Add(clsIHDDeptDischargeCostsDetail);
            }

            nRetTvalue = clsListDeptDischargeCostsDetail.Count;

            return nRetTvalue;

        }

        /// <summary>
        /// 查询医师各年度出院费用
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListDeptYearCosts">查询结果列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetDeptYearCosts(string strQry, ref IHDDeptYearCostsList clsListDeptYearCosts)
        {
            int nRetTvalue = 0;
            IList lstResult = session.CreateQuery(strQry).List();

            clsListDeptYearCosts.Clear();
            IHDDeptYearCosts clsIHDDeptYearCosts = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDDeptYearCosts = new IHDDeptYearCosts();
                // Column order is year first, then department name, so the assignments here read
                // index 1 before index 0; the query must select year as its first column.
                clsIHDDeptYearCosts.strDeptDischargeFromName = DataTransactionMethod.GetStrValue(objRow[1]);
                clsIHDDeptYearCosts.strYear = DataTransactionMethod.GetStrValue(objRow[0]);
                clsIHDDeptYearCosts.dReducedCosts = DataTransactionMethod.GetDoubleValue(objRow[2]);
                clsIHDDeptYearCosts.dCharges = DataTransactionMethod.GetDoubleValue(objRow[3]);

                clsListDeptYearCosts.Add(clsIHDDeptYearCosts);
            }

            nRetTvalue = clsListDeptYearCosts.Count;

            return nRetTvalue;
        }

        /// <summary>
        /// 住院发票详单
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListInpBillDetail">病人费用明细列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetInpBillDetailList(string strQry, ref IHDInpBillDetailList clsListInpBillDetail)
        {
            int nRetTvalue = 0;

            IList lstResult = session.CreateSQLQuery(strQry).List();

            clsListInpBillDetail.Clear();
            IHDInpBillDetail clsIHDInpBillDetail = null;
            // Twenty columns, 0 to 19, are mapped. The three display names at 17 to 19 come last,
            // after the operator, ordering and performing codes at 11, 12 and 14.
            foreach (IList objRow in lstResult)
            {
                clsIHDInpBillDetail = new IHDInpBillDetail();
                clsIHDInpBillDetail.dAmount = DataTransactionMethod.GetDoubleValue(objRow[0]);
                clsIHDInpBillDetail.dCharges = DataTransactionMethod.GetDoubleValue(objRow[1]);
                clsIHDInpBillDetail.dCosts = DataTransactionMethod.GetDoubleValue(objRow[2]);
                clsIHDInpBillDetail.dSpecialCharges = DataTransactionMethod.GetDoubleValue(objRow[3]);
                clsIHDInpBillDetail.dtBillingDateTime = DataTransactionMethod.GetDateTimeValue(objRow[4]);
                clsIHDInpBillDetail.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objRow[5]));
                clsIHDInpBillDetail.nItemNo = DataTransactionMethod.GetIntValue(objRow[6]);
                clsIHDInpBillDetail.nVisitId = DataTransactionMethod.GetIntValue(objRow[7]);
                clsIHDInpBillDetail.strItemCode = DataTransactionMethod.GetStrValue(objRow[8]);
                clsIHDInpBillDetail.strItemName = DataTransactionMethod.GetStrValue(objRow[9]);
                clsIHDInpBillDetail.strItemSpec = DataTransactionMethod.GetStrValue(objRow[10]);
                clsIHDInpBillDetail.strOperatorNo = DataTransactionMethod.GetStrValue(objRow[11]);
                clsIHDInpBillDetail.strOrderedBy = DataTransactionMethod.GetStrValue(objRow[12]);
                clsIHDInpBillDetail.strPatientId = DataTransactionMethod.GetStrValue(objRow[13]);
                clsIHDInpBillDetail.strPerformedBy = DataTransactionMethod.GetStrValue(objRow[14]);
                clsIHDInpBillDetail.strRCPTNo = DataTransactionMethod.GetStrValue(objRow[15]);
                clsIHDInpBillDetail.strUnits = DataTransactionMethod.GetStrValue(objRow[16]);
                clsIHDInpBillDetail.strOperatorName = DataTransactionMethod.GetStrValue(objRow[17]);
                clsIHDInpBillDetail.strOrderedByName = DataTransactionMethod.GetStrValue(objRow[18]);
                clsIHDInpBillDetail.strPerformedByName = DataTransactionMethod.GetStrValue(objRow[19]);

                clsListInpBillDetail.Add(clsIHDInpBillDetail);
            }

            nRetTvalue = clsListInpBillDetail.Count;

            return nRetTvalue;

        }

        /// <summary>
        /// 查询医保项目自负比例列表
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListIHDInpBillZFBLL">医保项目自负比例列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetInpBillZFBL(string strQry, ref IHDInpBillZFBLLList clsListIHDInpBillZFBLL)
        {
            int nRetTvalue = 0;

            // HQL reader for two columns: the ratio value at position 0 and the flag string at
            // position 1.
            IList lstResult = session.CreateQuery(strQry).List();

            clsListIHDInpBillZFBLL.Clear();
            IHDInpBillZFBLL clsIHDInpBillZFBLL = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDInpBillZFBLL = new IHDInpBillZFBLL();
                clsIHDInpBillZFBLL.dZFBL = DataTransactionMethod.GetDoubleValue(objRow[0]);
                clsIHDInpBillZFBLL.strSFYB = DataTransactionMethod.GetStrValue(objRow[1]);

                clsListIHDInpBillZFBLL.Add(clsIHDInpBillZFBLL);
            }

            nRetTvalue = clsListIHDInpBillZFBLL.Count;

            return nRetTvalue;
        }

        /// <summary>
        /// 二次计价费用明细
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListIHDPatChargeInfoForCalculate">二次计价费用明细列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetPatChargeInfoForCalculateList(string strQry, ref IHDPatChargeInfoForCalculateList clsListIHDPatChargeInfoForCalculate)
        {
            int nRetTvalue = 0;

            IList lstResult = session.CreateSQLQuery(strQry).List();

            clsListIHDPatChargeInfoForCalculate.Clear();
            IHDPatChargeInfoForCalculate clsIHDPatChargeInfoForCalculate = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDPatChargeInfoForCalculate = new IHDPatChargeInfoForCalculate();
                clsIHDPatChargeInfoForCalculate.strChargeItemClass = DataTransactionMethod.GetStrValue(objRow[0]);
                clsIHDPatChargeInfoForCalculate.strItemName = DataTransactionMethod.GetStrValue(objRow[1]);
                clsIHDPatChargeInfoForCalculate.strItemSpec = DataTransactionMethod.GetStrValue(objRow[2]);
                clsIHDPatChargeInfoForCalculate.strUnits = DataTransactionMethod.GetStrValue(objRow[3]);
                clsIHDPatChargeInfoForCalculate.strClassOnReckoning = DataTransactionMethod.GetStrValue(objRow[4]);
                clsIHDPatChargeInfoForCalculate.strDeptName = DataTransactionMethod.GetStrValue(objRow[5]);
                // Column 6 here is the FC type string, and no tenth column is read, which is the
                // difference from GetCalculateList's mapping.
                clsIHDPatChargeInfoForCalculate.strFCType = DataTransactionMethod.GetStrValue(objRow[6]);
                clsIHDPatChargeInfoForCalculate.dAmount = DataTransactionMethod.GetDoubleValue(objRow[7]);
                clsIHDPatChargeInfoForCalculate.dCharges = DataTransactionMethod.GetDoubleValue(objRow[8]);
                clsIHDPatChargeInfoForCalculate.dFCCharges = DataTransactionMethod.GetDoubleValue(objRow[9]);

                clsListIHDPatChargeInfoForCalculate.Add(clsIHDPatChargeInfoForCalculate);
            }

            nRetTvalue = clsListIHDPatChargeInfoForCalculate.Count;

            return nRetTvalue;
        }

        /// <summary>
        /// 查询模板计价信息
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListTemplateBillInfo">查询结果列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetTemplateBillInfoList(string strQry, ref IHDTemplateBillMasterList clsListTemplateBillInfo)
        {
            int nRetTvalue = 0;

            // Rows are flattened master and item data; the loop folds them into one master per run
            // of equal ids, each master holding its items.
            IList lstResult = session.CreateQuery(strQry).List();

            clsListTemplateBillInfo.Clear();
            // Starts as null so that, on the first row, the comparison with a non-null id opens
            // the first master.
            string strOldTemplateBillId = null;
            // Index of the last master added, so clsListTemplateBillInfo[m] is always the master
            // that follows-on rows attach to. It starts at -1 and reaches 0 when the first master
            // is added.
            int m = -1;//主信息List遍历索引
            
            foreach (IList objRow in lstResult)
            {
                // Grouping compares column 0, while the id stored on masters and items is read
                // from column 10.
                string strNewTemplateBillID = DataTransactionMethod.GetStrValue(objRow[0]);

                // Only adjacent rows are grouped, so the query must order rows by template id. For
                // example, ids A, A, B give two masters holding two items and one item, but A, B,
                // A give three masters.
                if (strOldTemplateBillId == strNewTemplateBillID)
                {
                    //临时项目对象
                    IHDTemplateBillItems clsIHDTemplateBillItems = null;
                    clsIHDTemplateBillItems = new IHDTemplateBillItems();

                    clsIHDTemplateBillItems.strTemplateBillId = DataTransactionMethod.GetStrValue(objRow[10]);         //模板计价单ID
                    clsIHDTemplateBillItems.nAmount = DataTransactionMethod.GetDoubleValue(objRow[9]);                  //计费数量
                    clsIHDTemplateBillItems.nItemNo = DataTransactionMethod.GetIntValue(objRow[6]);                     //项目序号
                    clsIHDTemplateBillItems.strItemClass = DataTransactionMethod.GetStrValue(objRow[3]);                //项目类别
                    clsIHDTemplateBillItems.strItemCode = DataTransactionMethod.GetStrValue(objRow[4]);                 //项目代码
                    clsIHDTemplateBillItems.strItemName = DataTransactionMethod.GetStrValue(objRow[5]);                 //项目名称
                    clsIHDTemplateBillItems.strItemSpec = DataTransactionMethod.GetStrValue(objRow[7]);                 //项目规格
                    clsIHDTemplateBillItems.strPerformBy = DataTransactionMethod.GetStrValue(objRow[8]);                //执行科室
                    clsIHDTemplateBillItems.strUnits = DataTransactionMethod.GetStrValue(objRow[11]);                   //计价单位

                    // A row that continues the current id adds only an item, to the master at
                    // index m.
                    clsListTemplateBillInfo[m].clsListTemplateBillItems.Add(clsIHDTemplateBillItems);
                }
                else
                {
                    //临时项目对象
                    IHDTemplateBillItems clsIHDTemplateBillItems = null;
                    // A row with a new id builds a master from columns 1, 2 and 10 and also its
                    // first item from the same row. No row is dropped, and every master has at
                    // least one item.
                    clsIHDTemplateBillItems = new IHDTemplateBillItems();

                    //主信息对象
                    IHDTemplateBillMaster clsIHDTemplateBillMaster = null;
                    clsIHDTemplateBillMaster = new IHDTemplateBillMaster();

                    clsIHDTemplateBillMaster.strDeptCode = DataTransactionMethod.GetStrValue(objRow[2]);                //执行科室代码
                    clsIHDTemplateBillMaster.strTemplateBillId = DataTransactionMethod.GetStrValue(objRow[10]);         //模板计价单ID
                    clsIHDTemplateBillMaster.strTemplateTitle = DataTransactionMethod.GetStrValue(objRow[1]);           //模板名称

                    clsIHDTemplateBillItems.strTemplateBillId = DataTransactionMethod.GetStrValue(objRow[10]);         //模板计价单ID
                    clsIHDTemplateBillItems.nAmount = DataTransactionMethod.GetDoubleValue(objRow[9]);                  //计费数量
                    clsIHDTemplateBillItems.nItemNo = DataTransactionMethod.GetIntValue(objRow[6]);                     //项目序号
                    clsIHDTemplateBillItems.strItemClass = DataTransactionMethod.GetStrValue(objRow[3]);                //项目类别
                    clsIHDTemplateBillItems.strItemCode = DataTransactionMethod.GetStrValue(objRow[4]);                 //项目代码
                    clsIHDTemplateBillItems.strItemName = DataTransactionMethod.GetStrValue(objRow[5]);                 //项目名称
                    clsIHDTemplateBillItems.strItemSpec = DataTransactionMethod.GetStrValue(objRow[7]);                 //项目规格
                    clsIHDTemplateBillItems.strPerformBy = DataTransactionMethod.GetStrValue(objRow[8]);                //执行科室
                    clsIHDTemplateBillItems.strUnits = DataTransactionMethod.GetStrValue(objRow[11]);                   //计价单位

                    clsIHDTemplateBillMaster.clsListTemplateBillItems.Add(clsIHDTemplateBillItems);
                    clsListTemplateBillInfo.Add(clsIHDTemplateBillMaster);

                    // Advances m to the master just appended, keeping it equal to Count - 1.
                    m++;
                }
                // Remembering the id after both branches is what lets the next row decide between
                // continuing and opening a master.
                strOldTemplateBillId = strNewTemplateBillID;
            }

            // The return counts masters, not items. For example, rows A, A, B return 2 even though
            // three items were read.
            nRetTvalue = clsListTemplateBillInfo.Count;

            return nRetTvalue;
        }

        /// <summary>
        /// 从表CUR_PRICES中获取新项目计价信息
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListCurrentPrices">查询结果列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetCurrentPrice(string strQry, ref IHDCurrentPricesList clsListCurrentPrices)
        {
            int nRetTvalue = 0;

            // HQL reader for three price columns in the order foreigner price, preferred price,
            // price; no item identity is filled.
            IList lstResult = session.CreateQuery(strQry).List();

            clsListCurrentPrices.Clear();
            IHDCurrentPrices clsIHDCurrentPrices = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDCurrentPrices = new IHDCurrentPrices();
                clsIHDCurrentPrices.dForeignerPrice = DataTransactionMethod.GetDoubleValue(objRow[0]);
                clsIHDCurrentPrices.dPreferPrice = DataTransactionMethod.GetDoubleValue(objRow[1]);
                clsIHDCurrentPrices.dPrice = DataTransactionMethod.GetDoubleValue(objRow[2]);

                clsListCurrentPrices.Add(clsIHDCurrentPrices);
            }

            nRetTvalue = clsListCurrentPrices.Count;

            return nRetTvalue;
        }

        /// <summary>
        /// 项目时点价格
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListIHDCurrentPrice">查询结果列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetCurrentPriceList(string strQry, ref IHDCurPriceList clsListIHDCurrentPrice)
        {
            int nRetTvalue = 0;

            IList lstResult = session.CreateSQLQuery(strQry).List();

            clsListIHDCurrentPrice.Clear();
            IHDCurPrice clsIHDCurrentPrice = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDCurrentPrice = new IHDCurPrice();
                // Columns 1 to 10 fill prices, class, fee mask, code, name, spec, performing code
                // and units. Column 0 holds the performing department's name and is assigned last.
                clsIHDCurrentPrice.dForeignerPrice = DataTransactionMethod.GetDoubleValue(objRow[1]);
                clsIHDCurrentPrice.dPreferPrice = DataTransactionMethod.GetDoubleValue(objRow[2]);
                clsIHDCurrentPrice.dPrice = DataTransactionMethod.GetDoubleValue(objRow[3]);
                clsIHDCurrentPrice.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objRow[4]));
                clsIHDCurrentPrice.nFeeTypeMask = DataTransactionMethod.GetIntValue(objRow[5]);
                clsIHDCurrentPrice.strItemCode = DataTransactionMethod.GetStrValue(objRow[6]);
                clsIHDCurrentPrice.strItemName = DataTransactionMethod.GetStrValue(objRow[7]);
                clsIHDCurrentPrice.strItemSpec = DataTransactionMethod.GetStrValue(objRow[8]);
                clsIHDCurrentPrice.strPerformedBy = DataTransactionMethod.GetStrValue(objRow[9]);
                clsIHDCurrentPrice.strUnits = DataTransactionMethod.GetStrValue(objRow[10]);
                clsIHDCurrentPrice.strPerformedByName = DataTransactionMethod.GetStrValue(objRow[0]);

                clsListIHDCurrentPrice.Add(clsIHDCurrentPrice);
            }

            nRetTvalue = clsListIHDCurrentPrice.Count;

            return nRetTvalue;
        }

        /// <summary>
        /// 通过名称和产商查询项目时点价格：
        /// </summary>
        /// <param name="strQry">查询语句</param>
        /// <param name="clsListCurPrice">查询结果列表</param>
        /// <returns>成功Count，失败 0</returns>
        public int GetPriceByName(string strQry, ref IHDCurPriceList clsListCurPrice)
        {
            int nRetTvalue = 0;

            IList lstResult = session.CreateSQLQuery(strQry).List();

            clsListCurPrice.Clear();
            IHDCurPrice clsIHDCurPrice = null;
            foreach (IList objRow in lstResult)
            {
                clsIHDCurPrice = new IHDCurPrice();
                // Only identity, units and input code are filled, from columns 0 to 5 in the order
                // class, code, units, spec, name, input code; the price fields of IHDCurPrice stay
                // at their defaults.
                clsIHDCurPrice.eChargeItemClass = DataTransactionMethod.GetEnumValue<IHDEnumChargeItemClass>(DataTransactionMethod.GetCharValue(objRow[0]));
                clsIHDCurPrice.strItemCode = DataTransactionMethod.GetStrValue(objRow[1]);
                clsIHDCurPrice.strItemName = DataTransactionMethod.GetStrValue(objRow[4]);
                clsIHDCurPrice.strItemSpec = DataTransactionMethod.GetStrValue(objRow[3]);
                clsIHDCurPrice.strInputCode = DataTransactionMethod.GetStrValue(objRow[5]);
                clsIHDCurPrice.strUnits = DataTransactionMethod.GetStrValue(objRow[2]);

                clsListCurPrice.Add(clsIHDCurPrice);
            }

            nRetTvalue = clsListCurPrice.Count;

            return nRetTvalue;
        }

        #endregion

    }
}
