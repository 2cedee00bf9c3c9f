/*
 * Data access on an NHibernate session for staff lists and per-doctor drug cost ratios.
 * TakeExecProc runs a stored procedure on the session's own connection, joins it to any active
 * transaction, and copies output values back into the caller's dictionary. GetStaffList maps
 * six-column HQL result rows into staff records. GetDoctorDrugScaleListByProcduce runs a procedure
 * through TakeExecProc. It then reads the DrugScale table in the same session and derives each
 * doctor's drug-to-total cost ratio.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using System.Data;
using System.Collections;
using System.Data.Common;
using EMRS.DataModel;

namespace DataDeal.IHDDoctorAdmin
{
    public class IHDStaffListDAO : BaseDAO
    {

        public IHDStaffListDAO(ISession session)
            : base(session)
        {


        }

        /// <summary>
        /// 调用存储过程
        /// </summary>
        /// <param name="strProcName">存储过程名</param>
        /// <param name="inParamList">输入参数集合 key为参数名 val为参数值</param>
        /// <param name="outParamList">输出参数集合 key为参数名 val为传入的输出变量</param>
        /// <returns></returns>
        public int TakeExecProc(string strProcName, Dictionary<string, object> inParamList, ref Dictionary<string, object> outParamList)
        {
            // Keeps each output parameter object by name, so its value can be read after the
            // command executes.
            Dictionary<string, IDbDataParameter> outP = new Dictionary<string, IDbDataParameter>();
            int returnValue = 0;
           
                DbCommand cmd = session.Connection.CreateCommand();
                // A command created directly from the connection is not part of the session
                // transaction until it is enlisted. This keeps the procedure inside the same
                // transaction as other work in the session.
                if (session.Transaction != null && session.Transaction.IsActive)
                    session.Transaction.Enlist(cmd);
                cmd.CommandText = strProcName;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                foreach (KeyValuePair<string, object> item in inParamList)
                {
                    IDbDataParameter para = cmd.CreateParameter();
                    para.ParameterName = item.Key;
                    para.Value = item.Value;
                    cmd.Parameters.Add(para);
                }
                // Each output entry's current value is sent as the parameter's starting value and
                // marked Output. Entries in this dictionary are not copied into inParamList, and
                // the two sets of names must not overlap.
                foreach (KeyValuePair<string, object> item in outParamList)
                {
                    IDbDataParameter para = cmd.CreateParameter();
                    para.ParameterName = item.Key;
                    para.Value = item.Value;
                    para.Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters.Add(para);
                    outP.Add(item.Key, para);
                }
                // The result is the provider's affected-row count from ExecuteNonQuery, not a
                // value returned by the procedure.
                returnValue = cmd.ExecuteNonQuery();
                // Values come back after execution and overwrite the caller's entries by key. Only
                // names that were in outParamList are written.
                foreach (KeyValuePair<string, IDbDataParameter> item in outP)
                    outParamList[item.Key] = item.Value.Value;
            return returnValue;
        }


        /// <summary>
        /// 获取医师数据。
        /// 医师数据包括医师编码、医师姓名、医师助记符、职称、职务等信息。
        /// </summary>
        /// <param name="strHql">查询语句</param>
        /// <param name="clsListStaff">医师数据</param>
        /// <returns>医师数量</returns>
      
        public int GetStaffList(string strHql,ref IHDStaffList clsListStaff)
        {
            int nRtValue = 0;
            // Each row must be an object array of six columns in this order: employee number,
            // name, input code, job, title and user name. The HQL passed in has to select them in
            // that order.
            IList ilist = session.CreateQuery(strHql).List();
            if (ilist == null)
                return nRtValue;
            IHDStaff clsIHDStaff;
             
            foreach (IList il in ilist)
            {
                clsIHDStaff = new IHDStaff();
                clsIHDStaff.strEmpNO = DataTransactionMethod.GetStrValue(il[0]);
                clsIHDStaff.strName = DataTransactionMethod.GetStrValue(il[1]);
                clsIHDStaff.strInputCode = DataTransactionMethod.GetStrValue(il[2]);
                clsIHDStaff.strJob = DataTransactionMethod.GetStrValue(il[3]);
                clsIHDStaff.strTitle = DataTransactionMethod.GetStrValue(il[4]);
                clsIHDStaff.strUserName = DataTransactionMethod.GetStrValue(il[5]);
                // Records are appended to the caller's list, which must be non-null. Existing
                // entries are kept.
                clsListStaff.Add(clsIHDStaff);
            }
            // Returns the size of the whole list, so entries that were there before the call are
            // counted as well.
            nRtValue = clsListStaff.Count;
            return nRtValue;
        }

        public int GetDoctorDrugScaleListByProcduce(string strHql,Dictionary<string,object> parms,ref IHDDrugScaleList clsListDrugScale) 
        {
            int nRtValue = 0;
            // Left empty, so the procedure is called with input parameters only.
            Dictionary<string, object> parmsOut = new Dictionary<string, object>();

            nRtValue= TakeExecProc(strHql,parms, ref parmsOut);
            
            // Raw SQL over the whole table, read only after the procedure has run. Columns are
            // taken by position: 1 is department code, 2 department name, 3 doctor, 4 drug cost
            // and 5 total cost. Column 0 is not read.
            IList ilist = session.CreateSQLQuery("select * from DrugScale").List();
           
            if (ilist != null && ilist.Count > 0)
            { 
                IHDDrugScale clsIHDDrugScale;
                foreach (IList il in ilist)
                {
                    clsIHDDrugScale = new IHDDrugScale();
                    clsIHDDrugScale.lDrugCost = DataTransactionMethod.GetDoubleValue(il[4]);
                    clsIHDDrugScale.lTotalCost= DataTransactionMethod.GetDoubleValue(il[5]);
                    clsIHDDrugScale.strDeptCode = DataTransactionMethod.GetStrValue(il[1]);
                    clsIHDDrugScale.strDeptName = DataTransactionMethod.GetStrValue(il[2]);
                    clsIHDDrugScale.strDoctor = DataTransactionMethod.GetStrValue(il[3]);
                    // A ratio is computed only when both costs are present and the total is
                    // non-zero. This avoids dividing by zero or by a missing value.
                    if (clsIHDDrugScale.lTotalCost != null && clsIHDDrugScale.lDrugCost!=null && clsIHDDrugScale.lTotalCost != 0  )
                    {
                        // Rounded through decimal to two places with the default to-even midpoint
                        // rule. For example, drug cost 30 and total 80 give 0.375, which becomes
                        // 0.38; 10 and 80 give 0.125, which becomes 0.12.
                        clsIHDDrugScale.lDrugScale =Convert.ToDouble(Math.Round(Convert.ToDecimal(clsIHDDrugScale.lDrugCost / clsIHDDrugScale.lTotalCost), 2));                        
                    }
                    else
                    {
                        // A missing or zero total yields a ratio of 0 rather than an error.
                        clsIHDDrugScale.lDrugScale =0.00;
                    }
                    clsListDrugScale.Add(clsIHDDrugScale);
                }
                // The count covers the whole list, including any entries the caller passed in.
                nRtValue = clsListDrugScale.Count;
            }
            else
            {
                // When DrugScale has no rows the result is 0 and the list is left as it was.
                nRtValue =  0;
            }
            return nRtValue;
        }
    }
}
