/*
 * Fetches extended operation information for one patient, visit and operation. Each public method
 * validates the model, fills a query template with column and table names plus the escaped patient
 * ID and numeric keys, and passes it to the DAO, which copies the rows into the model. One path
 * reads the scheduled operation tables and the other the performed-operation tables, and each
 * select is ordered to match the column positions the DAO reads. Any failure, a validation failure
 * included, is logged and rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术扩展信息的业务逻辑类
    /// </summary>
    public class IHDOperationExpInfoRules : CIHDDBBase
    {
        //手术扩展信息数据库，用接口表示
        private IIHDOperationExpInfoDAO idao;

        //数据验证类
        IHDOperationExpInfoValidate vaildate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="session">正在使用的链接</param>
        public IHDOperationExpInfoRules(NHibernate.ISession session)
        {
            // Both helpers are created per instance, and the DAO runs its queries on the session
            // passed in.
            this.vaildate = new IHDOperationExpInfoValidate();
            this.idao = new IHDOperationExpInfoDAO(session);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="strValue">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string strValue)
        {
            // Doubles each single quote so the value stays one quoted literal, e.g. ab'c becomes
            // ab''c; null stays null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 获取手术申请单的手术信息
        /// </summary>
        /// <param name="strPID">患者ID</param>
        /// <param name="nVisitID">就诊ID</param>
        /// <param name="nOperID">手术ID</param>
        /// <param name="clsOperationExpInfo">手术扩展信息Model</param>
        /// <returns></returns>
        public int GetOperationScheduleInfo(string strPID, int nVisitID, int nOperID, ref IHDOperationExpInfo clsOperationExpInfo)
        {
            int nReturnNum = 0;
            try
            {
                string strValidateInfo = this.vaildate.GetOperationScheduleInfoValidate(clsOperationExpInfo);
                if (!string.IsNullOrEmpty(strValidateInfo))
                {
                    // Raised inside the try, so it is also caught below, logged and wrapped.
                    throw new CIHDDBInvalidParamExp(strValidateInfo);
                }
                // The (+) makes the name table the optional side of Oracle outer joins on patient,
                // visit and schedule ID, so a schedule with no name rows still returns one row.
                // Only the patient ID is quoted; visit and schedule are numbers.
                string strQryHQL =
                    @"select {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10} from {11},{12} where 
                        {13}={14}(+) and {15}={16}(+) and {17}={18}(+) and {19}='{20}'  and {21}={22} and {23}={24} 
                        order by {25}";
                // Arguments fill placeholders 0 to 25 in order: eleven selected columns in the
                // order the DAO indexes, two tables, three join pairs, three filter pairs and the
                // sort column.
                strQryHQL = IHDFormatSQL.FormatSQL(strQryHQL, "OPERATION_SCHEDULE.OPERATION_SCALE",
                    "OPERATION_SCHEDULE.SURGEON", "OPERATION_SCHEDULE.ANESTHESIA_METHOD",
                    "OPERATION_SCHEDULE.ANESTHESIA_DOCTOR", "SCHEDULED_OPERATION_NAME.OPERATION_NO",
                    "SCHEDULED_OPERATION_NAME.OPERATION", "OPERATION_SCHEDULE.REQ_DATE_TIME",
                    "OPERATION_SCHEDULE.SCHEDULED_DATE_TIME", "OPERATION_SCHEDULE.ACK_INDICATOR",
                    "OPERATION_SCHEDULE.ENTERED_BY", "OPERATION_SCHEDULE.SCHEDULE_ID",
                    "SCHEDULED_OPERATION_NAME", "OPERATION_SCHEDULE",
                    "OPERATION_SCHEDULE.PATIENT_ID", "SCHEDULED_OPERATION_NAME.PATIENT_ID",
                    "OPERATION_SCHEDULE.VISIT_ID", "SCHEDULED_OPERATION_NAME.VISIT_ID",
                    "OPERATION_SCHEDULE.SCHEDULE_ID", "SCHEDULED_OPERATION_NAME.SCHEDULE_ID",
                    "OPERATION_SCHEDULE.PATIENT_ID", EscapeSqlValue(strPID), "OPERATION_SCHEDULE.VISIT_ID", nVisitID,
                    "OPERATION_SCHEDULE.SCHEDULE_ID", nOperID, "SCHEDULED_OPERATION_NAME.OPERATION_NO");
                // The model is passed by reference and filled in place; the return value is the
                // number of rows read.
                nReturnNum = idao.GetOperationScheduleInfo(strQryHQL, ref clsOperationExpInfo);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nReturnNum;
        }

        /// <summary>
        /// 获取手术表的手术信息
        /// </summary>
        /// <param name="strPID">患者ID</param>
        /// <param name="nVisitID">就诊ID</param>
        /// <param name="nOperID">手术ID</param>
        /// <param name="clsOperationExpInfo">手术扩展信息Model</param>
        /// <returns></returns>
        public int GetOperationExpInfo(string strPID, int nVisitID, int nOperID, ref IHDOperationExpInfo clsOperationExpInfo)
        {
            int nReturnNum = 0;
            try
            {
                string strValidateInfo = this.vaildate.GetOperationExpInfoValidate(clsOperationExpInfo);
                if (!string.IsNullOrEmpty(strValidateInfo))
                {
                    throw new CIHDDBInvalidParamExp(strValidateInfo);
                }
                string strQryHQL =
                    @"select {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10} from {11},{12} where 
                        {13}={14}(+) and {15}={16}(+) and {17}={18}(+) and {19}='{20}' and {21}={22} and {23}={24} 
                        order by {25}";
                // Same shape as the schedule query, but the first selected column is OPER_ID and
                // there is no indicator column, matching the positions the other DAO method reads;
                // nOperID filters OPERATION_MASTER.OPER_ID.
                strQryHQL = IHDFormatSQL.FormatSQL(strQryHQL, "OPERATION_MASTER.OPER_ID",
                    "OPERATION_MASTER.OPERATION_SCALE", "OPERATION_MASTER.OPERATION_CLASS",
                    "OPERATION_MASTER.SURGEON", "OPERATION_MASTER.ANESTHESIA_METHOD",
                    "OPERATION_MASTER.ANESTHESIA_DOCTOR", "OPERATION_NAME.OPERATION_NO",
                    "OPERATION_NAME.OPERATION", "OPERATION_MASTER.REQ_BY",
                    "OPERATION_MASTER.REQ_DATE_TIME", "OPERATION_MASTER.SCHEDULED_DATE_TIME",
                    "OPERATION_NAME", "OPERATION_MASTER",
                    "OPERATION_MASTER.PATIENT_ID", "OPERATION_NAME.PATIENT_ID",
                    "OPERATION_MASTER.VISIT_ID", "OPERATION_NAME.VISIT_ID",
                    "OPERATION_MASTER.OPER_ID", "OPERATION_NAME.OPER_ID",
                    "OPERATION_MASTER.PATIENT_ID", EscapeSqlValue(strPID), "OPERATION_MASTER.VISIT_ID", nVisitID,
                    "OPERATION_MASTER.OPER_ID", nOperID, "OPERATION_NAME.OPERATION_NO");
                nReturnNum = idao.GetOperationExpInfo(strQryHQL, ref clsOperationExpInfo);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nReturnNum;
        }
    }
}
