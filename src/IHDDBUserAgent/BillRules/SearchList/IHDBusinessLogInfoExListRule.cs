/*
 * Builds business event logs grouped by client. Each DAO row joins a detail log with its master
 * log, patient, operations, departments, ward, user and computer. Consecutive rows that share a
 * detail ClientId become one IHDBusinessLogInfoEx with one detail entry per row. Grouping compares
 * each row only with the previous one, so the rows must arrive ordered by client; a client whose
 * rows are split apart yields more than one entry. The returned count is the number of groups, not
 * of rows.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using ModelMapping;
using EMRS.DataModel;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent.BillRules.SearchList
{
    /// <summary>
    /// 业务走向带详细列表查询实现类
    /// </summary>
    public class IHDBusinessLogInfoExListRule : CIHDDBBase, IIHDBusinessLogInfoExListRule
    {
        /// <summary>
        /// Supplies the joined rows; only Load is called on it.
        /// </summary>
        private IDAO<IList> _dao = null;

        /// <summary>
        /// 业务走向带详细列表查询实现类构造方法
        /// </summary>
        /// <param name="dao">数据访问</param>
        public IHDBusinessLogInfoExListRule(IDAO<IList> dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 查询业务走向带详细列表
        /// </summary>
        /// <param name="clsBusinessLogQry">业务走向查询类</param>
        /// <param name="clsListBusinessLog">业务走向带详细列表</param>
        /// <returns>成功返回查询到的记录数</returns>
        public Int32 SearchLog(IHDBusinessLogQry clsBusinessLogQry, ref IHDBusinessLogInfoExList clsListBusinessLog)
        {
            Int32 nRecord = 0;

            try
            {
                if (null == clsBusinessLogQry) throw new CIHDDBInvalidParamExp("clsBusinessLogQry");
                // These checks sit inside the try, so after being logged they reach the caller as
                // a CIHDDBException wrapping the parameter exception.
                if (null == clsListBusinessLog) throw new CIHDDBInvalidParamExp("clsListBusinessLog");

                // The caller's list is emptied before loading, so its earlier contents are lost
                // even if the load later fails.
                clsListBusinessLog.Clear();

                // strClientTemp holds the previous row's detail ClientId.
                string strClientObject = "";
                string strClientTemp = "";
                // Index of the last entry added to clsListBusinessLog, one behind the list count.
                // For ClientIds A, A, B it moves -1, 0, 1, and the second A row is appended to
                // entry 0.
                int idxLogList = -1;

                Dictionary<string, object> dic = new Dictionary<string, object>();
                // The dictionary is empty, so the DAO decides the criteria. Each row must be an
                // object array with the 10 columns of the DAO's select.
                IList<IList> list = _dao.Load(dic);

                foreach (IList list_i in list)
                {
                    #region 列
                    // The as-casts give null on a type mismatch, and the member reads below would
                    // then throw. The dictionaries are outer-joined, so a missing operation,
                    // department or ward comes back null and its name is read as null.
                    PatMasterIndex patMasterIndex = list_i[0] as PatMasterIndex;
                    BusinessEventDetailLog businessEventDetailLog = list_i[1] as BusinessEventDetailLog;
                    BusinessEventMasterLog businessEventMasterLog = list_i[2] as BusinessEventMasterLog;
                    BusinessOperateDict businessOperateDict = list_i[3] as BusinessOperateDict;
                    BusinessOperateDict businessOperateMaster = list_i[4] as BusinessOperateDict;
                    DeptDict deptDict_1 = list_i[5] as DeptDict;
                    DeptDict deptDict_2 = list_i[6] as DeptDict;
                    DeptDict wardDict = list_i[7] as DeptDict;
                    Users user = list_i[8] as Users;
                    Computer computer = list_i[9] as Computer;
                    #endregion

                    // The grouping key is the detail log's ClientId, while the master fields
                    // further down come from the master log.
                    strClientObject = businessEventDetailLog.ClientId;

                    if (strClientObject == strClientTemp)
                    {
                        // Same client as the previous row: only a detail entry is built and
                        // appended to the current group.
                        IHDBusinessEventDetailLog businessEventDetailLog_New = new IHDBusinessEventDetailLog();

                        #region 主类
                        businessEventDetailLog_New.dtAtDate = businessEventDetailLog.AtDate;
                        // The operation id is cast straight to the nullable enum, with no check
                        // that a named member matches.
                        businessEventDetailLog_New.eBusinessDetailType = (IHDEnumBusinessDetailType?)businessEventDetailLog.BusinessOperateId;
                        
                        // The detail's text comes from column 4, the operation of the detail.
                        if (!string.IsNullOrEmpty(businessOperateMaster?.BusinessOperateText))
                        {
                            businessEventDetailLog_New.strBusinessDetailText = businessOperateMaster.BusinessOperateText;
                        }
                        businessEventDetailLog_New.strClientID = businessEventDetailLog.ClientId;
                        businessEventDetailLog_New.strPatientName = patMasterIndex.Name;
                        businessEventDetailLog_New.strPtientId = businessEventDetailLog.PatientId;
                        #endregion

                        clsListBusinessLog[idxLogList].clsListBusinessEventDetailLog.Add(businessEventDetailLog_New);

                    }
                    else
                    {
                        // New client: a master entry is built from the master log, computer, user
                        // and dictionaries, and this row's detail becomes its first entry.
                        IHDBusinessLogInfoEx logInfoEx = new IHDBusinessLogInfoEx();

                        #region 主类
                        logInfoEx.dtAtDate = businessEventMasterLog.AtDate;
                        logInfoEx.nBusinessMasterType = (int?)businessEventMasterLog.BusinessOperateId;
                        logInfoEx.strClientID = businessEventMasterLog.ClientId;
                        logInfoEx.strComputerID = businessEventMasterLog.ComputerId;
                        logInfoEx.strComputerName = computer.ComputerName;
                        logInfoEx.strDeptCode = computer.DeptCode;
                        
                        // The department name from column 6 is set only when non-empty; otherwise
                        // the field keeps the new object's initial value. The user's department
                        // name below is assigned even when null.
                        if (!string.IsNullOrEmpty(deptDict_2?.DeptName))
                        {
                            logInfoEx.strDeptName = deptDict_2.DeptName;
                        }
                        // The master entry's operation text comes from column 3, the operation of
                        // the master.
                        logInfoEx.strDNABusinessOperateText = businessOperateDict?.BusinessOperateText;
                        logInfoEx.strHDID = computer.HdId;
                        logInfoEx.strIPAddress = computer.IpAddress;
                        logInfoEx.strMacAddress = computer.MacAddress;
                        logInfoEx.strUserDeptCode = user.UserDept;
                        logInfoEx.strUserDeptName = deptDict_1?.DeptName;
                        logInfoEx.strUserID = businessEventMasterLog.UserId;
                        logInfoEx.strUserName = user.UserName;
                        logInfoEx.strWardCode = computer.WardCode;
                        if (!string.IsNullOrEmpty(wardDict?.DeptName))
                        {
                            logInfoEx.strWardName = wardDict.DeptName;
                        }
                        #endregion

                        // The group's first detail is built exactly like the appended details in
                        // the other branch.
                        IHDBusinessEventDetailLog businessEventDetailLog_New_2 = new IHDBusinessEventDetailLog();

                        #region 子表
                        businessEventDetailLog_New_2.dtAtDate = businessEventDetailLog.AtDate;
                        businessEventDetailLog_New_2.eBusinessDetailType = (IHDEnumBusinessDetailType?)businessEventDetailLog.BusinessOperateId;

                        if (!string.IsNullOrEmpty(businessOperateMaster?.BusinessOperateText))
                        {
                            businessEventDetailLog_New_2.strBusinessDetailText = businessOperateMaster.BusinessOperateText;
                        }
                        businessEventDetailLog_New_2.strClientID = businessEventDetailLog.ClientId;
                        businessEventDetailLog_New_2.strPatientName = patMasterIndex.Name;
                        businessEventDetailLog_New_2.strPtientId = businessEventDetailLog.PatientId;
                        #endregion

                        logInfoEx.clsListBusinessEventDetailLog.Add(businessEventDetailLog_New_2);

                        // Added after its first detail, so every group holds at least one detail.
                        clsListBusinessLog.Add(logInfoEx);

                        // Advanced only here, so it always points to the entry just added.
                        idxLogList++;
                    }

                    // Set after either branch, so the next row is compared against this row's
                    // client.
                    strClientTemp = strClientObject;
                }

                // Counts groups; for ClientIds A, A, B the result is 2.
                nRecord = clsListBusinessLog.Count;

            }
            catch (System.Exception exp)
            {
                // Every failure in the method, including the argument checks, is logged and
                // rethrown wrapped.
                CIHDDBBase.AddLog(exp);
                throw new CIHDDBException(exp);
            }

            return nRecord;
        }
    }
}
