/*
 * Reads and writes patient order records through an NHibernate session that the constructor passes
 * to the base class. Single-entity saves, updates, merges and deletes each flush at once, so their
 * SQL runs inside the call. Every other method runs an HQL or SQL string, a procedure name or a
 * criteria dictionary supplied by the caller. The search methods each take a list by ref, empty it
 * after the query runs, fill it with one new IHD object per result row, and return the list's
 * count. Column positions and value conversions are fixed by each method, so the caller's query
 * text must project its columns in exactly the order that method reads them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using System.Web;
using NHibernate;
using ModelMapping;
using System.Collections;
using System.Data;

using EMRS.DataModel;
namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 病人医嘱信息DAO
    /// </summary>
    public class OrdersDAO : BaseDAO, IOrdersDAO<Orders>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session"></param>
        public OrdersDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 加载医嘱信息
        /// </summary>
        /// <param name="id">病人标识&医嘱序号&医嘱子序号</param>
        /// <returns>Orders</returns>
        public Orders Load(OrdersId id)
        {
            // Get looks up the composite key of patient, visit, order number and sub-number, and
            // returns null rather than throwing when no row matches, so callers must check the
            // result.
            Orders model = session.Get<Orders>(id);
            return model;
        }
        /// <summary>
        /// 保存医嘱信息
        /// </summary>
        /// <param name="Orders"></param>
        /// <returns></returns>
        public Orders Save(Orders entity)
        {
            // Flushing right after Save sends the insert now, so a key or constraint violation is
            // raised from this method and not at a later commit; the same instance is returned,
            // now attached to the session.
            session.Save(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 更新医嘱信息
        /// </summary>
        /// <param name="Orders"></param>
        /// <returns></returns>
        public Orders Update(Orders entity)
        {
            // Update attaches a detached instance and schedules its full state for writing.
            // NHibernate refuses it if another instance with the same key is already loaded in
            // this session; Merge is the method for that case.
            session.Update(entity);
            session.Flush();
            return entity;
        }

        /// <summary>
        /// 合并医嘱信息
        /// </summary>
        /// <param name="Orders"></param>
        /// <returns></returns>
        public void Merge(Orders entity)
        {
            // Merge copies the entity's state onto the session's persistent instance, loading it
            // first if needed. The argument itself stays detached, and since nothing is returned
            // the caller never gets the managed copy.
            session.Merge(entity);
            session.Flush();
        }

        /// <summary>
        /// 删除医嘱信息
        /// </summary>
        /// <param name="Orders"></param>
        /// <returns></returns>
        public void Del(Orders entity)
        {
            // Delete plus Flush issues the delete statement within this call, so a failure such as
            // a referencing row surfaces here.
            session.Delete(entity);
            session.Flush();
        }

        /// <summary>
        /// 查询病人医嘱数
        /// </summary>
        /// <returns>医嘱数量</returns>
        public int GetPatOrderCount(string strHql)
        {
            // The string runs as native SQL despite the parameter name and must yield one scalar;
            // Convert.ToInt32 turns a null result into 0, and more than one row makes UniqueResult
            // throw.
            return Convert.ToInt32(session.CreateSQLQuery(strHql).UniqueResult());
        }

        /// <summary>
        /// 获取满足条件的对象个数
        /// </summary>
        /// <param name="hqlCriteria">查询条件</param>
        /// <returns></returns>
        public long CountWithCriteria(Dictionary<string, object> hqlCriteria)
        {
            // Builds an HQL where clause from the recognised lowercase keys only; other keys are
            // ignored, and key matching is case-sensitive. For example
            // {"patientid":"P1","visitid":2} produces " m.Id.PatientId=:patientid and
            // m.Id.VisitId=:visitid ", and an empty dictionary produces no where clause, which
            // counts every order.
            StringBuilder sb = new StringBuilder();

            //构造查询条件
            if (hqlCriteria.ContainsKey("patientid"))
            {
                sb.Append(" m.Id.PatientId=:patientid");               
            }

            // sb.Length decides whether an " and " joiner is needed, so any subset of keys yields
            // a valid clause whichever key comes first.
            if (hqlCriteria.ContainsKey("visitid"))
            {
                // The patientid fragment has no trailing space, but each later fragment starts
                // with a space before "and", so the tokens stay separated.
                sb.Append(sb.Length > 0 ? " and m.Id.VisitId=:visitid " : " m.Id.VisitId=:visitid ");
            }
            if (hqlCriteria.ContainsKey("orderno"))
            {
                sb.Append(sb.Length > 0 ? " and m.Id.OrderNo=:orderno " : " m.Id.OrderNo=:orderno ");
            }
            if (hqlCriteria.ContainsKey("ordersubno"))
            {
                sb.Append(sb.Length > 0 ? " and m.Id.OrderSubNo=:ordersubno " : "  m.Id.OrderSubNo=:ordersubno ");
            }
            if (hqlCriteria.ContainsKey("ordersstatus"))
            {
                sb.Append(sb.Length > 0 ? " and m.OrderStatus=:ordersstatus " : "  m.OrderStatus=:ordersstatus ");
            }

            //拼接hql
            string strHql = "select count(*) from Orders m " + (sb.Length > 0 ? " where " + sb.ToString() : "");

            //创建IQuery接口
            IQuery IQuery = session.CreateQuery(strHql);

            //设置条件中参数的值
            if (hqlCriteria.ContainsKey("patientid"))
            {
                // The binding checks mirror the clause-building checks key for key. HQL fails if a
                // named parameter in the text is left unbound or a bound name is missing from it,
                // so adding a key means changing both blocks.
                IQuery.SetString("patientid", hqlCriteria["patientid"].ToString());
            }
            if (hqlCriteria.ContainsKey("visitid"))
            {
                // Convert.ToInt32 accepts an int, a long or a numeric string here; a value that
                // cannot convert throws before the query runs.
                IQuery.SetInt32("visitid", Convert.ToInt32(hqlCriteria["visitid"]));
            }
            if (hqlCriteria.ContainsKey("orderno"))
            {
                IQuery.SetInt32("orderno", Convert.ToInt32(hqlCriteria["orderno"]));
            }
            if (hqlCriteria.ContainsKey("ordersubno"))
            {
                IQuery.SetInt32("ordersubno", Convert.ToInt32(hqlCriteria["ordersubno"]));
            }
            if (hqlCriteria.ContainsKey("ordersstatus"))
            {
                // String criteria go through ToString, so a null value stored under a present key
                // throws a NullReferenceException here.
                IQuery.SetString("ordersstatus", hqlCriteria["ordersstatus"].ToString());
            }

            // HQL count(*) comes back boxed as Int64, and unboxing needs the exact type, which is
            // why the result is cast straight to long.
            return (long)IQuery.UniqueResult();

        }

        /// <summary>
        /// 执行存储过程通用方法
        /// </summary>
        /// <param name="strProcName">存储过程名称</param>
        /// <param name="inParamList">输入参数列表</param>
        /// <param name="outParamList">输出参数列表</param>
        /// <returns>１或０表示成功或失败</returns>
        public int TakeExecProc(string strProcName, Dictionary<string, object> inParamList, ref Dictionary<string, object> outParamList)
        {
            //定义一个IDbDataParameter泛型，添加输出参数用
            Dictionary<string, IDbDataParameter> dictionaryReturnValues = new Dictionary<string, IDbDataParameter>();

            // Holds whatever ExecuteNonQuery reports; it stays 0 only if execution never
            // completes, and an exception escapes rather than being turned into a status.
            int nResult = 0;

            //创建IDbCommand接口
            IDbCommand dbCommand = session.Connection.CreateCommand();

            //将操作加入事务
            if (session.Transaction != null && session.Transaction.IsActive)
                session.Transaction.Enlist((System.Data.Common.DbCommand)dbCommand);

            // The command was created on the session's own connection and, when a transaction is
            // active, enlisted in it, so the procedure commits or rolls back together with the
            // session's other work. Enlist takes a DbCommand, hence the cast above.
            dbCommand.CommandText = strProcName;

            // With StoredProcedure, CommandText holds only the procedure name, and the provider
            // passes the parameters to it by name.
            dbCommand.CommandType = CommandType.StoredProcedure;

            //将输入参数放进存储过程
            foreach (KeyValuePair<string, object> kvp in inParamList)
            {
                // Each input entry becomes a parameter with the default Input direction; the
                // dictionary key must match the procedure's parameter name as the provider expects
                // it.
                IDbDataParameter parameter = dbCommand.CreateParameter();
                parameter.ParameterName = kvp.Key;
                parameter.Value = kvp.Value;
                dbCommand.Parameters.Add(parameter);
            }

            //将输出参数放进存储过程中用于接收
            foreach (KeyValuePair<string, object> kvp in outParamList)
            {
                // Output parameters are tracked in a separate dictionary because the results are
                // later written back into outParamList by key. Writing into outParamList while
                // enumerating it would make the enumerator throw, whereas enumerating the copy
                // leaves it free to change.
                IDbDataParameter parameter = dbCommand.CreateParameter();
                parameter.ParameterName = kvp.Key;
                parameter.Value = kvp.Value;
                // The dictionary's initial value is assigned too, but with Direction set to Output
                // only the value the procedure returns is read back.
                parameter.Direction = ParameterDirection.Output;
                dbCommand.Parameters.Add(parameter);
                // Keeping the parameter object lets its Value be read after execution, when the
                // provider has filled it in.
                dictionaryReturnValues.Add(kvp.Key, parameter);
            }

            //执行存储过程，返回一个int值，标志执行是否成功
            nResult = dbCommand.ExecuteNonQuery();

            //接收输出值
            foreach (KeyValuePair<string, IDbDataParameter> kvp in dictionaryReturnValues)
                outParamList[kvp.Key] = kvp.Value.Value;


            // Before this return each output value has been copied into outParamList under its
            // original key, so the caller's dictionary holds the procedure's results. The count
            // returned is the provider's ExecuteNonQuery value, not a status set by the procedure.
            return nResult;
        }

        /// <summary>
        /// 更新医嘱方法
        /// </summary>
        /// <param name="strHql"></param>
        /// <returns></returns>
        public int UpdateOrder(string strHql)
        {
            // HQL bulk update or delete runs directly against the database and returns the
            // affected row count. It bypasses the session cache, so Orders instances already
            // loaded in this session keep their old state.
            IQuery query = session.CreateQuery(strHql);
            return query.ExecuteUpdate();
        }

        /// <summary>
        /// 更新医嘱方法
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public int UpdateOrderBySQL(string strSql)
        {
            // Runs caller-built native SQL and returns the affected row count; like the HQL
            // variant, it does not refresh loaded entities.
            int iResult = session.CreateSQLQuery(strSql).ExecuteUpdate();
            return iResult;
        }
        /// <summary>
        /// 删除医嘱
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public int DeleteOrder(string strSQL)
        {
            // Executes the caller's native SQL delete and returns how many rows it removed, 0 when
            // nothing matched.
            int iResult = session.CreateSQLQuery(strSQL).ExecuteUpdate();
            return iResult;
        }

        /// <summary>
        /// 取默认执行计划
        /// </summary>
        public int GetDefautSchedule(string strSQL, ref string strDefautSchedule)
        {
            // The SQL must return a single scalar; a second row makes UniqueResult throw. The
            // result goes through TakeUniqueResultTransfer into the ref string, and the method
            // returns 1 whatever it found.
            object obj = session.CreateSQLQuery(strSQL).UniqueResult();
            strDefautSchedule = DataTransactionMethod.TakeUniqueResultTransfer<string>(obj);
            return 1;
        }

        /// <summary>
        /// 取默认执行计划
        /// </summary>
        public int GetDefautSchedule(ref IHDPerfromDefautScheduleList clsListPerfromDefautSchedule)
        {
            int nResult = 0;
            // An HQL projection of four properties, so each result row is an object array read by
            // position: 0 SerialNo, 1 FreqDesc, 2 Administration, 3 DefaultSchedule.
            string strHSql = "select SerialNo,FreqDesc,Administration,DefaultSchedule from PerformDefaultSchedule ";
            IList clsIList = session.CreateQuery(strHSql).List();
            // The list is emptied after the query succeeds but before the null check, so on a null
            // result the caller still ends up with an empty list and a return of 0.
            clsListPerfromDefautSchedule.Clear();

            if (clsIList == null)
                return nResult;

            // Object arrays implement IList, which lets each projected row be enumerated as IList
            // and indexed.
            foreach (IList clsTempItem in clsIList)
            {
                IHDPerfromDefautSchedule clsPerformDefautSchedule = new IHDPerfromDefautSchedule();
                // Assignment order differs from the select order, so the indexes, not the line
                // order, tie each field to its column; a change to the select list must be matched
                // here.
                clsPerformDefautSchedule.nSerialNo = DataTransactionMethod.GetIntValue(clsTempItem[0]);
                clsPerformDefautSchedule.strAdministration = DataTransactionMethod.GetStrValue(clsTempItem[2]);
                clsPerformDefautSchedule.strDefautSchedule = DataTransactionMethod.GetStrValue(clsTempItem[3]);
                clsPerformDefautSchedule.strFreqDesc = DataTransactionMethod.GetStrValue(clsTempItem[1]);

                clsListPerfromDefautSchedule.Add(clsPerformDefautSchedule);
            }

            // The return value is the number of schedule rows loaded, 0 when the table is empty.
            nResult = clsListPerfromDefautSchedule.Count;
            return nResult;
        }

        /// <summary>
        /// The query text must be HQL that selects whole Orders entities, since results are read
        /// with List&lt;Orders&gt;. A projection that mixes in other values would not yield Orders
        /// rows; the _forCDR, execute and label variants below handle that row shape.
        /// </summary>
        public int SearchOrderList(string strSQL, ref IHDOrderList clsListAllOrder)
        {
            int nResult = 0;
            IQuery query = session.CreateQuery(strSQL);
            IList<Orders> clsIList = query.List<Orders>();
            clsListAllOrder.Clear();

            if (clsIList == null)
                return nResult;

            foreach (Orders clsTempItem in clsIList)
            {
                IHDOrder clsOrder = new IHDOrder();
                // Key and numeric values pass through the DataTransactionMethod helpers instead of
                // being assigned directly, so the conversion from the entity's property types is
                // decided by those helpers.
                clsOrder.nOrderNo = DataTransactionMethod.GetIntValue(clsTempItem.Id.OrderNo);
                clsOrder.nOrderSubNo = DataTransactionMethod.GetIntValue(clsTempItem.Id.OrderSubNo);
                clsOrder.strPatientID = clsTempItem.Id.PatientId;
                clsOrder.nVisitID = DataTransactionMethod.GetIntValue(clsTempItem.Id.VisitId);
                // The helper's int or char result is cast to a nullable enum. A char cast makes
                // the character's UTF-16 code the enum's numeric value, so the enum members must
                // be declared with matching values for the cast to land on a named member.
                clsOrder.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)DataTransactionMethod.GetIntValue(clsTempItem.RepeatIndicator);
                clsOrder.eOrderClass = (IHDEnumOrderClass?)DataTransactionMethod.GetCharValue(clsTempItem.OrderClass);
                clsOrder.strOrderText = clsTempItem.OrderText;
                clsOrder.strOrderCode = clsTempItem.OrderCode;
                clsOrder.dDosage = DataTransactionMethod.GetDoubleValue(clsTempItem.Dosage);
                clsOrder.strDosageUnits = clsTempItem.DosageUnits;
                clsOrder.strAdministration = clsTempItem.Administration;
                clsOrder.dtStartDateTime = clsTempItem.StartDateTime;
                clsOrder.dtStopDateTime = clsTempItem.StopDateTime;
                clsOrder.nDuration = DataTransactionMethod.GetIntValue(clsTempItem.Duration);
                clsOrder.strDurationUnits = clsTempItem.DurationUnits;
                clsOrder.strFrequency = clsTempItem.Frequency;
                clsOrder.nFreqCounter = DataTransactionMethod.GetIntValue(clsTempItem.FreqCounter);
                clsOrder.nFreqinterval = DataTransactionMethod.GetIntValue(clsTempItem.FreqInterval);
                clsOrder.strFreqintervalUnit = clsTempItem.FreqIntervalUnit;
                clsOrder.strFreqDetail = clsTempItem.FreqDetail;
                clsOrder.strPerformSchedule = clsTempItem.PerformSchedule;
                clsOrder.strPerformResult = clsTempItem.PerformResult;
                clsOrder.strOrderingDept = clsTempItem.OrderingDept;
                clsOrder.strDoctor = clsTempItem.Doctor;
                clsOrder.strStopDoctor = clsTempItem.StopDoctor;
                clsOrder.strNurse = clsTempItem.Nurse;
                clsOrder.strStopNurse = clsTempItem.StopNurse;
                clsOrder.dtEnterDateTime = clsTempItem.EnterDateTime;
                clsOrder.dtStopOrderDateTime = clsTempItem.StopOrderDateTime;
                clsOrder.eOrderStatus = (IHDEnumOrderStatus?)DataTransactionMethod.GetCharValue(clsTempItem.OrderStatus);
                clsOrder.nDrugBillingAttr = DataTransactionMethod.GetIntValue(clsTempItem.DrugBillingAttr);
                clsOrder.nBillingAttr = DataTransactionMethod.GetIntValue(clsTempItem.BillingAttr);
                clsOrder.dtLastFerformDateTime = clsTempItem.LastPerformDateTime;
                clsOrder.dtLastAcctingDateTime = clsTempItem.LastAcctingDateTime;
                // The query key fields repeat the order number and sub-number from the primary
                // key, so both copies start out equal.
                clsOrder.nQueryOrderNo = DataTransactionMethod.GetIntValue(clsTempItem.Id.OrderNo);
                clsOrder.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(clsTempItem.Id.OrderSubNo);
                clsOrder.strOrderTypeName = clsTempItem.OrderTypeName;

                clsListAllOrder.Add(clsOrder);
            }
            nResult = clsListAllOrder.Count;
            return nResult;
        }

        /// <summary>
        /// 检索医嘱信息列表，执行病历数据库时调用此接口.
        /// </summary>
        public int SearchOrderList_forCDR(string strSQL, ref IHDOrderList clsListAllOrder)
        {
            int nResult = 0;

            // Each row must be a multi-item projection whose first item is an Orders entity,
            // because the loop casts every row to IList and item 0 to Orders. A query selecting
            // only the entity would return bare Orders objects, and the IList cast would throw.
            IQuery query = session.CreateQuery(strSQL);
            IList clsIList = query.List();
            clsListAllOrder.Clear();

            if (clsIList == null)
                return nResult;

            foreach (IList clsTempItem in clsIList)
            {
                IHDOrder clsOrder = new IHDOrder();

                // Only item 0 is read; any further columns in the projection are ignored by this
                // method.
                Orders clsTempOrder = (Orders)clsTempItem[0];
                clsOrder.nOrderNo = Convert.ToInt32(clsTempOrder.Id.OrderNo);
                clsOrder.nOrderSubNo = Convert.ToInt32(clsTempOrder.Id.OrderSubNo);
                clsOrder.strPatientID = clsTempOrder.Id.PatientId;
                clsOrder.nVisitID = Convert.ToInt32(clsTempOrder.Id.VisitId);
                clsOrder.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)Convert.ToInt32(clsTempOrder.RepeatIndicator);
                // Convert.ToChar of null gives '\0', and the non-null value is then cast to the
                // nullable enum, so these enum fields are never null here; an empty source becomes
                // the enum value 0.
                clsOrder.eOrderClass = (IHDEnumOrderClass?)Convert.ToChar(clsTempOrder.OrderClass);
                clsOrder.strOrderText = clsTempOrder.OrderText;
                clsOrder.strOrderCode = clsTempOrder.OrderCode;
                clsOrder.dDosage = Convert.ToDouble(clsTempOrder.Dosage);
                clsOrder.strDosageUnits = clsTempOrder.DosageUnits;
                clsOrder.strAdministration = clsTempOrder.Administration;
                clsOrder.dtStartDateTime = clsTempOrder.StartDateTime;
                clsOrder.dtStopDateTime = clsTempOrder.StopDateTime;
                clsOrder.nDuration = Convert.ToInt32(clsTempOrder.Duration);
                clsOrder.strDurationUnits = clsTempOrder.DurationUnits;
                clsOrder.strFrequency = clsTempOrder.Frequency;
                clsOrder.nFreqCounter = Convert.ToInt32(clsTempOrder.FreqCounter);
                clsOrder.nFreqinterval = Convert.ToInt32(clsTempOrder.FreqInterval);
                clsOrder.strFreqintervalUnit = clsTempOrder.FreqIntervalUnit;
                clsOrder.strFreqDetail = clsTempOrder.FreqDetail;
                clsOrder.strPerformSchedule = clsTempOrder.PerformSchedule;
                clsOrder.strPerformResult = clsTempOrder.PerformResult;
                clsOrder.strOrderingDept = clsTempOrder.OrderingDept;
                clsOrder.strDoctor = clsTempOrder.Doctor;
                clsOrder.strStopDoctor = clsTempOrder.StopDoctor;
                clsOrder.strNurse = clsTempOrder.Nurse;
                clsOrder.strStopNurse = clsTempOrder.StopNurse;
                clsOrder.dtEnterDateTime = clsTempOrder.EnterDateTime;
                clsOrder.dtStopOrderDateTime = clsTempOrder.StopOrderDateTime;
                clsOrder.eOrderStatus = (IHDEnumOrderStatus?)Convert.ToChar(clsTempOrder.OrderStatus);
                clsOrder.nDrugBillingAttr = Convert.ToInt32(clsTempOrder.DrugBillingAttr);
                clsOrder.nBillingAttr = Convert.ToInt32(clsTempOrder.BillingAttr);

                //医嘱中存储的上次执行时间精确到天
                clsOrder.dtLastFerformDateTime = clsTempOrder.LastPerformDateTime;

                //医嘱中存储的上次计费时间精确到天
                clsOrder.dtLastAcctingDateTime = clsTempOrder.LastAcctingDateTime;
                clsOrder.strOrderTypeName = clsTempOrder.OrderTypeName;

                clsListAllOrder.Add(clsOrder);
            }

            // Returns the number of orders copied, matching the cleared-and-refilled list's size.
            nResult = clsListAllOrder.Count;
            return nResult;
        }
        /// <summary>
        /// 根据SQL检索病历的诊疗计划求病情与临床路径解构电子病历的医嘱信息
        /// </summary>
        /// <param name="strSQL">strSQL</param>
        /// <param name="clsListDoctorOrder">医嘱列表</param>
        /// <returns>nResult</returns>
        public int SearchDoctorOrderList(string strSQL, ref IHDDocOrderList clsListDoctorOrder)
        {
            int nResult = 0;
            // Native SQL whose rows are read by column position, so the SELECT must list at least
            // 37 columns (indexes 0 to 36) in exactly the order used below. For example, index 17
            // feeds both nOrderNo and nQueryOrderNo, and index 20 feeds both sub-number fields.
            IList clsIList = session.CreateSQLQuery(strSQL).List();
            clsListDoctorOrder.Clear();

            if (clsIList == null)
                return nResult;

            foreach (IList clsTempItem in clsIList)
            {
                IHDDocOrder clsDocorder = new IHDDocOrder();
                clsDocorder.nOrderNo = DataTransactionMethod.GetIntValue(clsTempItem[17]);
                clsDocorder.nOrderSubNo = DataTransactionMethod.GetIntValue(clsTempItem[20]);
                // The start/stop indicator is read early because the check further down depends on
                // it together with the status from column 19.
                clsDocorder.nStartStopIndicator = DataTransactionMethod.GetIntValue(clsTempItem[29]);
                clsDocorder.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(clsTempItem[28]);
                clsDocorder.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)DataTransactionMethod.GetIntValue(clsTempItem[27]);
                clsDocorder.eOrderClass = (IHDEnumOrderClass?)DataTransactionMethod.GetCharValue(clsTempItem[15]);
                clsDocorder.strOrderText = DataTransactionMethod.GetStrValue(clsTempItem[21]);
                clsDocorder.strOrderCode = DataTransactionMethod.GetStrValue(clsTempItem[16]);
                clsDocorder.dDosage = DataTransactionMethod.GetDoubleValue(clsTempItem[4]);
                clsDocorder.strDosageUnits = DataTransactionMethod.GetStrValue(clsTempItem[3]);
                clsDocorder.strAdministration = DataTransactionMethod.GetStrValue(clsTempItem[0]);
                clsDocorder.nDuration = DataTransactionMethod.GetIntValue(clsTempItem[7]);
                clsDocorder.strDurationUnits = DataTransactionMethod.GetStrValue(clsTempItem[6]);
                clsDocorder.strFrequency = DataTransactionMethod.GetStrValue(clsTempItem[13]);
                clsDocorder.nFreqCounter = DataTransactionMethod.GetIntValue(clsTempItem[9]);
                clsDocorder.nFreqInterval = DataTransactionMethod.GetIntValue(clsTempItem[12]);
                clsDocorder.strFreqIntervalUnit = DataTransactionMethod.GetStrValue(clsTempItem[11]);
                clsDocorder.strFreqDetail = DataTransactionMethod.GetStrValue(clsTempItem[10]);
                clsDocorder.strOrderingDept = DataTransactionMethod.GetStrValue(clsTempItem[22]);
                clsDocorder.strDoctor = DataTransactionMethod.GetStrValue(clsTempItem[2]);
                clsDocorder.strNurse = DataTransactionMethod.GetStrValue(clsTempItem[14]);
                clsDocorder.eOrderStatus = (IHDEnumOrderStatus?)DataTransactionMethod.GetCharValue(clsTempItem[19]);
                clsDocorder.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(clsTempItem[8]);
                clsDocorder.dtProcessingDateTime = DataTransactionMethod.GetDateTimeValue(clsTempItem[24]);
                clsDocorder.nDrugBillingAttr = DataTransactionMethod.GetIntValue(clsTempItem[5]);
                clsDocorder.nBillingAttr = DataTransactionMethod.GetIntValue(clsTempItem[1]);
                clsDocorder.nOrderPrintIndicator = DataTransactionMethod.GetIntValue(clsTempItem[18]);
                clsDocorder.nRelatedOrderNo = DataTransactionMethod.GetIntValue(clsTempItem[25]);
                clsDocorder.nRelatedOrderSubNo = DataTransactionMethod.GetIntValue(clsTempItem[26]);
                clsDocorder.strPatientID = DataTransactionMethod.GetStrValue(clsTempItem[23]);
                clsDocorder.nVisitID = DataTransactionMethod.GetIntValue(clsTempItem[30]);
                clsDocorder.nQueryOrderNo = DataTransactionMethod.GetIntValue(clsTempItem[17]);
                clsDocorder.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(clsTempItem[20]);

                // Column 31 is read only for a row whose column 29 converts to 1 and whose status
                // converts to New; for any other row, dtOrderStartDateTime keeps the value a new
                // IHDDocOrder gives it.
                if (clsDocorder.nStartStopIndicator == 1 && clsDocorder.eOrderStatus == IHDEnumOrderStatus.New)
                {
                    clsDocorder.dtOrderStartDateTime = DataTransactionMethod.GetDateTimeValue(clsTempItem[31]);
                }

                // Columns 32 to 36 are read on every row regardless of the branch above, so the
                // SQL must still supply them.
                clsDocorder.strOrderTypeName = DataTransactionMethod.GetStrValue(clsTempItem[32]);
                clsDocorder.strRelativeNO = DataTransactionMethod.GetStrValue(clsTempItem[33]);
                clsDocorder.eOrderPerformStatus = (IHDEnumOrderPerformStatus?)DataTransactionMethod.GetCharValue(clsTempItem[34]);
                clsDocorder.strPrintFlag = DataTransactionMethod.GetStrValue(clsTempItem[35]);
                clsDocorder.strRelativeApplyType = DataTransactionMethod.GetStrValue(clsTempItem[36]);
                clsListDoctorOrder.Add(clsDocorder);
            }
            nResult = clsListDoctorOrder.Count;
            return nResult;
        }

        public int FetchNewOrderSerialNo(ref long lOrderSerialNo)
        {
            int nResult = 0;
            // NEXTVAL on the sequence, selected from dual, returns a fresh value on each call.
            // Oracle sequence values are not handed back on rollback, so numbers can be skipped
            // but are not reused.
            string strSQL = "select ORDERS_SERIAL_SEQ.NEXTVAL from dual";
            object obj = session.CreateSQLQuery(strSQL).UniqueResult();
            lOrderSerialNo = DataTransactionMethod.TakeUniqueResultTransfer<long>(obj);
            // The status is always 0; the new number reaches the caller only through the ref
            // argument.
            return nResult;
        }

        public int ExistOrder(string strSQL, ref bool bExists)
        {
            int nResult = 0;
            // The statement runs through ExecuteUpdate, and bExists becomes true for any nonzero
            // count it reports and false for 0. The returned status is always 0.
            int nTemp = session.CreateSQLQuery(strSQL).ExecuteUpdate();

            if (nTemp == 0)
            {
                bExists = false;
            }
            else
            {
                bExists = true;
            }
            return nResult;
        }

        public int GetPatMaxOrderNo(string strSQL, ref int nOrderNo)
        {
            int nResult = 0;
            // The SQL must return a single scalar. When it returns null, as MAX does over no rows,
            // Convert.ToInt32 gives 0, so a patient with no orders gets nOrderNo 0.
            nOrderNo = Convert.ToInt32(session.CreateSQLQuery(strSQL).UniqueResult());
            return nResult;
        }

        public int SearchExecuteOrderList(string strSQL, ref IHDExecuteOrderList clslistExecuteOrder)
        {
            int nResult = 0;
            // Each HQL row must be a projection of at least four items: [0] an Orders entity, [1]
            // a name, [2] a bed label and [3] a billing date-time, read in that order below.
            IQuery query = session.CreateQuery(strSQL);
            IList clsIList = query.List();

            clslistExecuteOrder.Clear();
            if (clsIList == null)
                return nResult;

            //遍历取出的数据
            foreach (IList clsTempItem in clsIList)
            {
                IHDExecuteOrder clsExecuteOrder = new IHDExecuteOrder();

                Orders clsTempOrder = (Orders)clsTempItem[0];
                clsExecuteOrder.nOrderNo = Convert.ToInt32(clsTempOrder.Id.OrderNo);
                clsExecuteOrder.nOrderSubNo = Convert.ToInt32(clsTempOrder.Id.OrderSubNo);
                clsExecuteOrder.dtStartDateTime = clsTempOrder.StartDateTime;
                // Enum fields here pass through GetEnumValue after the int or char conversion,
                // unlike the direct casts in SearchOrderList.
                clsExecuteOrder.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(
                    DataTransactionMethod.GetIntValue(clsTempOrder.RepeatIndicator));
                clsExecuteOrder.eOrderClass = (IHDEnumOrderClass?)DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(
                    DataTransactionMethod.GetCharValue(clsTempOrder.OrderClass));
                clsExecuteOrder.strOrderText = clsTempOrder.OrderText;
                clsExecuteOrder.strOrderCode = clsTempOrder.OrderCode;
                clsExecuteOrder.dDosage = DataTransactionMethod.GetDoubleValue(clsTempOrder.Dosage);
                clsExecuteOrder.strDosageUnits = clsTempOrder.DosageUnits;
                clsExecuteOrder.strAdministration = clsTempOrder.Administration;
                // Duration, frequency counter, interval and billing attributes use
                // Convert.ToInt32, so null values become 0.
                clsExecuteOrder.nDuration = Convert.ToInt32(clsTempOrder.Duration);
                clsExecuteOrder.strDurationUnits = clsTempOrder.DurationUnits;
                clsExecuteOrder.strFrequency = clsTempOrder.Frequency;
                clsExecuteOrder.strPerformResult = clsTempOrder.PerformResult;
                clsExecuteOrder.nFreqCounter = Convert.ToInt32(clsTempOrder.FreqCounter);
                clsExecuteOrder.nFreqinterval = Convert.ToInt32(clsTempOrder.FreqInterval);
                clsExecuteOrder.strFreqintervalUnit = clsTempOrder.FreqIntervalUnit;
                clsExecuteOrder.strFreqDetail = clsTempOrder.FreqDetail;
                clsExecuteOrder.strPerformSchedule = clsTempOrder.PerformSchedule;
                clsExecuteOrder.strOrderingDept = clsTempOrder.OrderingDept;
                clsExecuteOrder.strDoctor = clsTempOrder.Doctor;
                clsExecuteOrder.strNurse = clsTempOrder.Nurse;
                clsExecuteOrder.eOrderStatus = (IHDEnumOrderStatus?)DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(
                    DataTransactionMethod.GetCharValue(clsTempOrder.OrderStatus));
                clsExecuteOrder.dtEnterDateTime = clsTempOrder.EnterDateTime;
                clsExecuteOrder.dtStopDateTime = clsTempOrder.StopDateTime;
                clsExecuteOrder.dtStopOrderDateTime = clsTempOrder.StopOrderDateTime;
                clsExecuteOrder.strStopDoctor = clsTempOrder.StopDoctor;
                clsExecuteOrder.strStopNurse = clsTempOrder.StopNurse;
                clsExecuteOrder.nDrugBillingAttr = Convert.ToInt32(clsTempOrder.DrugBillingAttr);
                clsExecuteOrder.nBillingAttr = Convert.ToInt32(clsTempOrder.BillingAttr);
                clsExecuteOrder.strPatientID = clsTempOrder.Id.PatientId;
                clsExecuteOrder.nVisitID = Convert.ToInt32(clsTempOrder.Id.VisitId);
                clsExecuteOrder.nQueryOrderNo = Convert.ToInt32(clsTempOrder.Id.OrderNo);
                clsExecuteOrder.nQueryOrderSubNo = Convert.ToInt32(clsTempOrder.Id.OrderSubNo);

                // The extra projected columns come from outside the Orders entity and are
                // converted through the helpers.
                clsExecuteOrder.strName = DataTransactionMethod.GetStrValue(clsTempItem[1]);
                clsExecuteOrder.strBedLabel = DataTransactionMethod.GetStrValue(clsTempItem[2]);
                clsExecuteOrder.dtBillingDateTime = DataTransactionMethod.GetDateTimeValue(clsTempItem[3]);

                clslistExecuteOrder.Add(clsExecuteOrder);
            }

            // Returns how many execute-order rows were built, 0 for an empty result.
            nResult = clslistExecuteOrder.Count;
            return nResult;
        }
  
        public int SearchOrderLabelList(string strSQL, ref IHDOrderLabelInfoList listOrderLabelInfo)
        {
            int nResult = 0;

            // Each HQL row must hold at least six items: [0] an Orders entity, then patient name,
            // bed number, department name, diagnosis and nursing class.
            IQuery query = session.CreateQuery(strSQL);
            IList clsIList = query.List();
            listOrderLabelInfo.Clear();

            if (clsIList == null)
                return nResult;

            //遍历取出的数据
            foreach (IList clsTempItem in clsIList)
            {
                IHDOrderLabelInfo clsOrderLabelInfo = new IHDOrderLabelInfo();

                Orders clsTempOrder = (Orders)clsTempItem[0];
                // Only the key, timing, dosage, frequency and status fields of the order are
                // copied for a label; billing and staff fields are not read.
                clsOrderLabelInfo.nOrderNo = Convert.ToInt32(clsTempOrder.Id.OrderNo);
                clsOrderLabelInfo.nOrderSubNo = Convert.ToInt32(clsTempOrder.Id.OrderSubNo);
                clsOrderLabelInfo.dtStartDate = clsTempOrder.StartDateTime;
                clsOrderLabelInfo.eOrderRepeatIndicator = (IHDEnumOrderRepeatIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(
                    DataTransactionMethod.GetIntValue(clsTempOrder.RepeatIndicator));
                clsOrderLabelInfo.strOrderText = clsTempOrder.OrderText;
                clsOrderLabelInfo.dDosage = DataTransactionMethod.GetDoubleValue(clsTempOrder.Dosage);
                clsOrderLabelInfo.strDosageUnits = clsTempOrder.DosageUnits;
                clsOrderLabelInfo.strAdministration = clsTempOrder.Administration;
                clsOrderLabelInfo.strDosageUnits = clsTempOrder.DosageUnits;
                clsOrderLabelInfo.strFrequency = clsTempOrder.Frequency;
                clsOrderLabelInfo.nFreqCounter = Convert.ToInt32(clsTempOrder.FreqCounter);
                clsOrderLabelInfo.nFreqInterval = Convert.ToInt32(clsTempOrder.FreqInterval);
                clsOrderLabelInfo.strFreqIntervalUnits = clsTempOrder.FreqIntervalUnit;
                clsOrderLabelInfo.strAdministration = clsTempOrder.Administration;
                clsOrderLabelInfo.strPerformSchedule = clsTempOrder.PerformSchedule;
                clsOrderLabelInfo.eOrderStatus = (IHDEnumOrderStatus?)DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(
                    DataTransactionMethod.GetCharValue(clsTempOrder.OrderStatus));
                clsOrderLabelInfo.strPatientID = clsTempOrder.Id.PatientId;
                clsOrderLabelInfo.nVisitID = Convert.ToInt32(clsTempOrder.Id.VisitId);

                clsOrderLabelInfo.strPatientName = DataTransactionMethod.GetStrValue(clsTempItem[1]);
                // The bed number goes through GetIntValue, so the projected column must be
                // convertible to an integer.
                clsOrderLabelInfo.nBedNo = DataTransactionMethod.GetIntValue(clsTempItem[2]);
                clsOrderLabelInfo.strDeptName = DataTransactionMethod.GetStrValue(clsTempItem[3]);
                clsOrderLabelInfo.strDiagnosis = DataTransactionMethod.GetStrValue(clsTempItem[4]);
                // The nursing class column is read as a char, then passed through GetEnumValue
                // before the cast, the same path used for the order status above.
                clsOrderLabelInfo.eNursingClass = (IHDEnumNursingClass?)DataTransactionMethod.GetEnumValue<IHDEnumNursingClass>(
                    DataTransactionMethod.GetCharValue(clsTempItem[5]));
                listOrderLabelInfo.Add(clsOrderLabelInfo);
            }
            // Returns the number of label records added to the caller's emptied list.
            nResult = listOrderLabelInfo.Count;
            return nResult;
        }
    }
}
