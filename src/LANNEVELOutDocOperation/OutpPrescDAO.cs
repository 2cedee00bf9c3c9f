/*
 * Reads and writes outpatient prescription, order and billing data through the NHibernate session
 * inherited from BaseDAO. Query methods take a finished HQL string from the caller. They either
 * map projection rows into order items or copy values from the first matching entity into ref
 * parameters, returning 0 when nothing matched. Each Save copies a domain object onto a mapped
 * entity and flushes at once, so the insert reaches the database within the call. BeginTrans
 * starts the session transaction that TakeExecProc joins when it runs a stored procedure on the
 * session's connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.LANNEVELOutDocOperation {
    /// <summary>
    /// Prescription 门诊医嘱
    /// </summary>
    public class OutpPrescDAO : BaseDAO {
        public OutpPrescDAO(ISession session)
            : base(session) {

        }

        /// <summary>
        /// Each result row is a list of columns, so the HQL must select these 17 values in exactly
        /// this order, from visit date at index 0 to firm ID at index 16. Rows are appended to the
        /// caller's list, which must already exist. The method returns 1 once at least one row has
        /// been added, and 0 otherwise.
        /// </summary>
        public int Load(string strHql, ref LANNEVELOutpDoctorOrderItemsList clsOutpDoctorOrderItemsList) {
            int nResult = 0;
            IList list = session.CreateQuery(strHql).List();
            if (list == null)
                return nResult;
            foreach (IList items in list) {
                LANNEVELOutpDoctorOrderItems clsOutpDoctorOrderItems = new LANNEVELOutpDoctorOrderItems();
                // Visit date and visit number are unwrapped with .Value before assignment, unlike
                // every other column in the row.
                clsOutpDoctorOrderItems.dtVisitDate = DataTransactionMethod.GetDateTimeValue(items[0]).Value;
                clsOutpDoctorOrderItems.nVisitNO = DataTransactionMethod.GetIntValue(items[1]).Value;
                clsOutpDoctorOrderItems.strPhamName = DataTransactionMethod.GetStrValue(items[2]);
                clsOutpDoctorOrderItems.strPhamCode = DataTransactionMethod.GetStrValue(items[3]);
                clsOutpDoctorOrderItems.strPhamSpec = DataTransactionMethod.GetStrValue(items[4]);
                clsOutpDoctorOrderItems.dPerAmount = DataTransactionMethod.GetDoubleValue(items[5]);
                clsOutpDoctorOrderItems.strPUnit = DataTransactionMethod.GetStrValue(items[6]);
                clsOutpDoctorOrderItems.strFrequency = DataTransactionMethod.GetStrValue(items[7]);
                clsOutpDoctorOrderItems.nDays = DataTransactionMethod.GetIntValue(items[8]);
                clsOutpDoctorOrderItems.dAmount = DataTransactionMethod.GetDoubleValue(items[9]);
                clsOutpDoctorOrderItems.nRepetition = DataTransactionMethod.GetIntValue(items[10]);
                clsOutpDoctorOrderItems.strUnit = DataTransactionMethod.GetStrValue(items[11]);
                clsOutpDoctorOrderItems.nNumbers = DataTransactionMethod.GetIntValue(items[12]);
                clsOutpDoctorOrderItems.strNUnit = DataTransactionMethod.GetStrValue(items[13]);
                clsOutpDoctorOrderItems.nNumberPerPackage = DataTransactionMethod.GetIntValue(items[14]);
                clsOutpDoctorOrderItems.strPhamClass = DataTransactionMethod.GetStrValue(items[15]);
                clsOutpDoctorOrderItems.strFirmID = DataTransactionMethod.GetStrValue(items[16]);

                clsOutpDoctorOrderItemsList.Add(clsOutpDoctorOrderItems);
                nResult = 1;
            }
            return nResult;
        }

        /// <summary>
        /// Expects the HQL to yield a single scalar. NHibernate's UniqueResult throws if several
        /// rows come back. TakeUniqueResultTransfer converts the value to int for
        /// nConstrainedLevel, and the method returns 1 whenever the query completes without an
        /// exception.
        /// </summary>
        public int Load(string strHql, ref int nConstrainedLevel) {
            int nResult = 0;
            object obj = session.CreateQuery(strHql).UniqueResult();
            nConstrainedLevel = DataTransactionMethod.TakeUniqueResultTransfer<int>(obj);
            nResult = 1;
            return nResult;
        }

        /// <summary>
        /// 保存用药主记录
        /// </summary>
        /// <param name="clsOutpDoctorPresscMaster"></param>
        /// <returns></returns>
        public int Save(LANNEVELOutpDoctorPrescMaster clsOutpDoctorPresscMaster) {
            int nResult = 0;
            ModelMapping.OutpDoctorPrescMaster tmpCls = new ModelMapping.OutpDoctorPrescMaster();
            tmpCls.Id = new ModelMapping.OutpDoctorPrescMasterId();
            // Visit date and visit number together form the entity's Id; the other fields are
            // copied across one to one.
            tmpCls.Id.VisitDate = clsOutpDoctorPresscMaster.VisitDate;
            tmpCls.Id.VisitNo = clsOutpDoctorPresscMaster.VisitNO;
            tmpCls.PatientId = clsOutpDoctorPresscMaster.PatientID;
            tmpCls.OutpId = clsOutpDoctorPresscMaster.OutpID;
            tmpCls.VisitTime = clsOutpDoctorPresscMaster.VisitTime;
            tmpCls.Name = clsOutpDoctorPresscMaster.Name;
            tmpCls.Sex = clsOutpDoctorPresscMaster.Sex;
            tmpCls.Age = clsOutpDoctorPresscMaster.Age;
            tmpCls.Identity = clsOutpDoctorPresscMaster.Identity;
            tmpCls.ChargeType = clsOutpDoctorPresscMaster.ChargeType;
            tmpCls.UnitInContract = clsOutpDoctorPresscMaster.UnitInContract;
            tmpCls.OrderedBy = clsOutpDoctorPresscMaster.OrderBy;
            tmpCls.Prescriber = clsOutpDoctorPresscMaster.PrescRiber;
            tmpCls.ChargeFlag = clsOutpDoctorPresscMaster.ChargeFlag;
            // Calling Flush right after Save makes NHibernate send the insert now, so a database
            // error surfaces from this call rather than at a later flush or commit. Every Save in
            // this class follows the same pattern and then returns 1.
            session.Save(tmpCls);
            session.Flush();
            nResult = 1;
            return nResult;
        }

        /// <summary>
        /// 保存医嘱临时表
        /// </summary>
        /// <param name="clsOutpOrderDescTemp"></param>
        /// <returns></returns>
        public int Save(LANNEVELOutpOrderDescTemp clsOutpOrderDescTemp) {
            int nResult = 0;
            ModelMapping.OutpOrderDescTemp tmpCls = new ModelMapping.OutpOrderDescTemp();
            tmpCls.Id = new ModelMapping.OutpOrderDescTempId();
            // This Id holds only visit date and visit number. The two bill-item tables below add
            // an item number to theirs.
            tmpCls.Id.VisitDate = clsOutpOrderDescTemp.VisitDate;
            tmpCls.Id.VisitNo = clsOutpOrderDescTemp.VisitNO;
            tmpCls.PatientId = clsOutpOrderDescTemp.PatientID;
            tmpCls.OutpId = clsOutpOrderDescTemp.OutpID;
            tmpCls.PrescIndicator = clsOutpOrderDescTemp.PrescIndicator;
            tmpCls.OrderedByDept = clsOutpOrderDescTemp.OrderedByDept;
            tmpCls.OrderedByDoctor = clsOutpOrderDescTemp.OrderedByDoctor;
            session.Save(tmpCls);
            session.Flush();
            nResult = 1;
            return nResult;
        }

        /// <summary>
        /// 保存收费临时表
        /// </summary>
        /// <param name="clsOutpBillItemsTemp"></param>
        /// <returns></returns>
        public int Save(LANNEVELOutpBillItemsTemp clsOutpBillItemsTemp) {
            int nResult = 0;
            ModelMapping.OutpBillItemsTemp tmpCls = new ModelMapping.OutpBillItemsTemp();
            tmpCls.Id = new ModelMapping.OutpBillItemsTempId();
            tmpCls.Id.VisitDate = clsOutpBillItemsTemp.VisitDate;
            tmpCls.Id.VisitNo = clsOutpBillItemsTemp.VisitNO;
            // Adding ItemNo to the key lets one visit hold many bill lines, each numbered by the
            // caller.
            tmpCls.Id.ItemNo = clsOutpBillItemsTemp.ItemNO;
            tmpCls.ItemClass = clsOutpBillItemsTemp.ItemClass;
            tmpCls.ClassOnRcpt = clsOutpBillItemsTemp.ClassOnRcpt;
            tmpCls.ItemCode = clsOutpBillItemsTemp.ItemCode;
            tmpCls.ItemName = clsOutpBillItemsTemp.ItemName;
            tmpCls.ItemSpec = clsOutpBillItemsTemp.ItemSpec;
            // Amount and Charges are cast to nullable decimal, while Costs is cast to plain
            // decimal.
            tmpCls.Amount = (decimal?)clsOutpBillItemsTemp.Amount;
            tmpCls.Units = clsOutpBillItemsTemp.Units;
            tmpCls.PerformedBy = clsOutpBillItemsTemp.PerformedBy;
            tmpCls.Costs = (decimal)clsOutpBillItemsTemp.Cost;
            tmpCls.Charges = (decimal?)clsOutpBillItemsTemp.Charges;
            session.Save(tmpCls);
            session.Flush();
            nResult = 1;
            return nResult;
        }

        /// <summary>
        /// 保存收费记录
        /// </summary>
        /// <param name="clsOutpBillItems"></param>
        /// <returns></returns>
        public int Save(IHDTBDOutpBillItems clsOutpBillItems) {
            int nResult = 0;
            ModelMapping.OutpBillItems tmpCls = new ModelMapping.OutpBillItems();
            tmpCls.Id = new ModelMapping.OutpBillItemsId();
            // Maps the same fields as the temporary bill table, plus receipt number, special
            // charges, purchase price and minus flag. The Id is again visit date, visit number and
            // item number.
            tmpCls.Id.VisitDate = clsOutpBillItems.dtVisitDate;
            tmpCls.Id.VisitNo = clsOutpBillItems.nVisitNO;
            tmpCls.Id.ItemNo = clsOutpBillItems.nItemNO;
            tmpCls.RcptNo = clsOutpBillItems.strRcptNo;
            tmpCls.ItemClass = clsOutpBillItems.strItemClass;
            tmpCls.ClassOnRcpt = clsOutpBillItems.strClassOnRcpt;
            tmpCls.ItemCode = clsOutpBillItems.strItemCode;
            tmpCls.ItemName = clsOutpBillItems.strItemName;
            tmpCls.ItemSpec = clsOutpBillItems.strItemSpec;
            tmpCls.Amount = (decimal?)clsOutpBillItems.dAmount;
            tmpCls.Units = clsOutpBillItems.strUnit;
            tmpCls.PerformedBy = clsOutpBillItems.strPerformedBy;
            tmpCls.Costs = (decimal)clsOutpBillItems.dCost;
            tmpCls.Charges = (decimal?)clsOutpBillItems.dCharge;
            tmpCls.SpecialCharges = (decimal?)clsOutpBillItems.dSpecialCharge;
            tmpCls.PurchasePrice = (decimal?)clsOutpBillItems.dPurchasePrice;
            tmpCls.MinusFlag = clsOutpBillItems.strMinusFlag;

            session.Save(tmpCls);
            session.Flush();
            nResult = 1;
            return nResult;
        }

        /// <summary>
        /// 保存处方医嘱
        /// </summary>
        /// <param name="clsOutpDoctorOrderITems"></param>
        /// <returns></returns>
        public int Save(LANNEVELOutpDoctorOrderItems clsOutpDoctorOrderITems) {
            int nResult = 0;


            nResult = 1;
            return nResult;
        }

        public int Del(string strHQL) {
            // NHibernate's Delete with a query string loads each object the HQL matches, deletes
            // it, and returns how many were deleted. Flush sends those deletes to the database
            // before the count is returned.
            int nResult = session.Delete(strHQL);
            session.Flush();
            return nResult;
        }

        /// <summary>
        /// 特殊病种病者类型
        /// </summary>
        /// <param name="strHQL"></param>
        /// <param name="strSm"></param>
        /// <returns></returns>
        public int GetSpecialDiseaseEntity(string strHQL, ref string strSm) {
            int nResult = 0;
            // When UniqueResult returns null, strSm keeps the caller's value and the result is 0.
            // Otherwise the value is cast to string and the result is 1.
            object obj = session.CreateQuery(strHQL).UniqueResult();
            if (obj != null) {
                strSm = (string)obj;
                nResult = 1;
            }
            return nResult;
        }

        public int GetOrderListByDay(string strHql, ref IHDTBDOutpDoctorPrescMasterList clsOutpDoctorPrescMasterList) {
            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<ModelMapping.OutpDoctorPrescMaster> list = query.List<ModelMapping.OutpDoctorPrescMaster>();
            // With no rows the method returns 0 and leaves the caller's list reference untouched.
            // Otherwise it replaces that reference with a new list, dropping anything the caller
            // held, and returns the number of masters copied.
            if (list.Count == 0)
                return nResult;
            clsOutpDoctorPrescMasterList = new IHDTBDOutpDoctorPrescMasterList();
            IHDTBDOutpDoctorPrescMaster clsOutpDoctorPrescMaster = null;
            foreach (ModelMapping.OutpDoctorPrescMaster item in list) {
                clsOutpDoctorPrescMaster = new IHDTBDOutpDoctorPrescMaster();
                clsOutpDoctorPrescMaster.dtVisitDate = item.Id.VisitDate;
                // Only visit date, visit number and charge flag are copied. Visit number and
                // charge flag are cast to int.
                clsOutpDoctorPrescMaster.nVisitNo = (int)item.Id.VisitNo;
                clsOutpDoctorPrescMaster.nChargeFlag = (int)item.ChargeFlag;
                clsOutpDoctorPrescMasterList.Add(clsOutpDoctorPrescMaster);
            }
            nResult = clsOutpDoctorPrescMasterList.Count;
            return nResult;

        }

        public int GetStorageTypeByChargeType(string strHql, ref string strStorageType) {
            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<ModelMapping.ChargeTypeDict> list = query.List<ModelMapping.ChargeTypeDict>();
            if (list.Count == 0)
                return nResult;
            // Only the first matching charge-type row is read, so when several rows match, the
            // query's ordering decides the storage type. With no match, strStorageType stays as
            // passed in.
            strStorageType = list[0].StorageType;
            nResult = 1;
            return nResult;
        }

        public int GetStorageInfoBystorageType(string strHql, ref string strStorageCode, ref string strStorageName) {
            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<ModelMapping.DrugStorageDept> list = query.List<ModelMapping.DrugStorageDept>();
            if (list.Count == 0)
                return nResult;
            // Code and name both come from the first matching storage department row. Both stay
            // unchanged when nothing matches.
            strStorageCode = list[0].StorageCode;
            strStorageName = list[0].StorageName;
            nResult = 1;
            return nResult;

        }

        public int GetDrugStandard(string strHql, ref ModelMapping.DrugStock clsDrugStock) {
            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<ModelMapping.DrugStock> list = query.List<ModelMapping.DrugStock>();
            if (list.Count == 0)
                return nResult;
            clsDrugStock = new ModelMapping.DrugStock();
            // The entity from the query result is returned as is, so it remains the session's own
            // instance and later flushes may write changes made to it. Unlike
            // GetStorageTypeByChargeType, the whole entity is returned rather than single fields.
            clsDrugStock = list[0];
            nResult = 1;
            return nResult;

        }


        public int GetChargePriceSchedule(string strHql, ref ModelMapping.ChargePriceSchedule clsChargePriceSchedule) {

            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<ModelMapping.ChargePriceSchedule> list = query.List<ModelMapping.ChargePriceSchedule>();
            if (list.Count == 0)
                return nResult;
            clsChargePriceSchedule = new ModelMapping.ChargePriceSchedule();
            // Returns the first matching price schedule entity in the same way, leaving the ref
            // unchanged when the query finds nothing.
            clsChargePriceSchedule = list[0];
            nResult = 1;
            return nResult;

        }

        public int GetOutpOrderDict(string strHql, ref ModelMapping.DrugNameDict clsDrugNameDict) {
            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<ModelMapping.DrugNameDict> list = query.List<ModelMapping.DrugNameDict>();
            if (list.Count == 0)
                return nResult;
            clsDrugNameDict = new ModelMapping.DrugNameDict();
            // Returns the first matching drug name entity in the same way, leaving the ref
            // unchanged when the query finds nothing.
            clsDrugNameDict = list[0];
            nResult = 1;
            return nResult;
        }

        public int GetLimitDayByStorgeCode(string strHql, ref string strStorageName, ref int nLimitDay) {
            int nResult = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<ModelMapping.DrugStorageDept> list = query.List<ModelMapping.DrugStorageDept>();
            if (list.Count == 0)
                return nResult;
            // Storage name and limit days are taken together from the first matching department
            // row. Both ref values stay unchanged when the query returns nothing.
            strStorageName = list[0].StorageName;
            nLimitDay = list[0].LimitDays;
            nResult = 1;
            return nResult;
        }
        public void BeginTrans() {
            // Starts the session's transaction. TakeExecProc checks for an active transaction to
            // enlist its command, and nothing in this class commits or rolls back.
            session.Transaction.Begin();
        }

        /// <summary>
        /// 调用存储过程 门诊用药计价
        /// </summary>
        /// <param name="strProcName"></param>
        /// <param name="inParamList"></param>
        /// <param name="outParamList"></param>
        /// <returns></returns>
        public int TakeExecProc(string strProcName, Dictionary<string, object> inParamList
                                    , ref Dictionary<string, object> outParamList) {
            // Maps each output parameter name to its parameter object, so the values the procedure
            // writes can be copied back after execution.
            Dictionary<string, IDbDataParameter> dicName = new Dictionary<string, IDbDataParameter>();
            int nResult = 0;
            IDbCommand cmd = session.Connection.CreateCommand();
            // The command is created from the raw connection, which NHibernate does not attach to
            // its transaction by itself. Enlisting it when a transaction is active, for example
            // after BeginTrans, runs the procedure inside the same transaction as the flushed
            // saves.
            if (session.Transaction != null && session.Transaction.IsActive)
                session.Transaction.Enlist((System.Data.Common.DbCommand)cmd);
            cmd.CommandText = strProcName;
            cmd.CommandType = CommandType.StoredProcedure;

            //入参
            IDbDataParameter param = null;
            // Each input pair becomes an Input parameter named by its key, so the keys must match
            // the procedure's parameter names.
            foreach (KeyValuePair<String, object> item in inParamList) {
                param = cmd.CreateParameter();
                param.ParameterName = item.Key;
                param.Value = item.Value;
                param.Direction = ParameterDirection.Input;
                cmd.Parameters.Add(param);
            }

            //出参
            IDbDataParameter outParam = null;
            // The caller's outParamList supplies both the names and the starting values of the
            // output parameters. Its keys decide which outputs get bound.
            foreach (KeyValuePair<String, object> item in outParamList) {
                outParam = cmd.CreateParameter();
                outParam.ParameterName = item.Key;
                outParam.Value = item.Value;
                // Every output parameter gets Size 200, which bounds the length of string results
                // the provider hands back.
                outParam.Size = 200;
                outParam.Direction = ParameterDirection.Output;

                //根据Key指定数据类型
                switch (item.Key) {
                    case "ls_insur_code":
                        outParam.DbType = DbType.AnsiString;
                        break;
                    case "ls_insur_name":
                        outParam.DbType = DbType.AnsiString;
                        break;
                    case "ls_fee_grade":
                        outParam.DbType = DbType.AnsiString;
                        break;
                    case "ll_fee_ratio":
                        outParam.DbType = DbType.Int32;
                        break;
                    case "msginfo":
                        outParam.DbType = DbType.AnsiString;
                        break;
                }
                cmd.Parameters.Add(outParam);
                dicName.Add(item.Key, outParam);
            }

            // Runs the procedure, and the count from ExecuteNonQuery becomes the method's result.
            nResult = cmd.ExecuteNonQuery();

            //遍历dicName 计价执行后的出参值付给outParamList
            foreach (KeyValuePair<string, IDbDataParameter> item in dicName) {
                // Overwrites each key of outParamList with the value the procedure wrote. For
                // example, an ll_fee_ratio entry passed in as 0 comes back holding the procedure's
                // Int32 output. The loop iterates dicName rather than outParamList, which is what
                // allows outParamList to be written during it.
                outParamList[item.Key] = item.Value.Value;

            }

            return nResult;
        }
    }
}
