/*
 * Deletes and inserts the operation names attached to an operation schedule, identified by
 * patient, visit and schedule ID. Delete builds an HQL query over the mapped
 * ScheduledOperationName entity and hands it to the DAO. Insert validates the model, copies it
 * into the mapped entity with a four-part key and has the DAO save it. Every failure is logged and
 * rethrown wrapped in CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;
namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术名称的业务逻辑类
    /// </summary>
    public class ScheduledOperationNameRules : CIHDDBBase
    {
        //手术名称数据库，用接口表示
        private IScheduledOperationNameDAO idao;

        //数据验证类
        ScheduledOperationNameValidate vaildate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="session">正在使用的链接</param>
        public ScheduledOperationNameRules(NHibernate.ISession session)
        {
            this.vaildate = new ScheduledOperationNameValidate();
            this.idao = new ScheduledOperationNameDAO(session);
        }

        /// <summary>
        /// 转义HQL字符串中的单引号
        /// </summary>
        /// <param name="strValue">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string strValue)
        {
            // Doubles single quotes so the patient ID stays one quoted HQL literal; null passes
            // through unchanged.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 删除手术申请单的手术
        /// </summary>
        /// <param name="strPID">患者ID</param>
        /// <param name="nVisitID">就诊ID</param>
        /// <param name="nOperID">手术ID</param>
        /// <returns></returns>
        public int DeleteOperationScheduleName(string strPID, int nVisitID, int nOperID)
        {
            int nRecCnt = 0;
            try
            {
                // Filters on the entity's composite key properties rather than on column names,
                // because this is HQL. Only the patient ID is quoted, and no validation runs
                // before the query is built.
                string strQryHql = "from {0} where {1}='{2}' and {3}={4} and {5}={6}";
                strQryHql = IHDFormatSQL.FormatSQL(strQryHql, "ScheduledOperationName m", "m.Id.PatientId",
                    EscapeSqlValue(strPID), "m.Id.VisitId", nVisitID, "m.Id.ScheduleId", nOperID);
                // The DAO receives the query text and returns the count it reports as deleted.
                nRecCnt = idao.DeleteOperationScheduleName(strQryHql);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw new CIHDDBException(exp);
            }
            return nRecCnt;
        }

        /// <summary>
        /// 插入手术申请单的手术
        /// </summary>
        /// <param name="clsOperationName">拟行手术名称Model</param>
        /// <returns></returns>
        public int InsertScheduledOperationName(IHDScheduleOperationName clsOperationName)
        {
            int nReturnNum = 0;
            try
            {
                string strValidateInfo = this.vaildate.InsertScheduledOperationNameValidate(clsOperationName);
                if (!string.IsNullOrEmpty(strValidateInfo))
                {
                    // Raised inside the try, so it is logged and wrapped like any other failure.
                    throw new CIHDDBInvalidParamExp(strValidateInfo);
                }
                ScheduledOperationName scheduledOperationNameMapp = new ScheduledOperationName();
                // The key object is created before its parts are set; patient, visit, schedule and
                // operation number together identify one name row.
                scheduledOperationNameMapp.Id = new ScheduledOperationNameId();
                scheduledOperationNameMapp.Id.PatientId = clsOperationName.strPatientID;
                // .Value throws InvalidOperationException on an empty nullable, and that throw is
                // caught below and wrapped like other failures.
                scheduledOperationNameMapp.Id.VisitId = clsOperationName.nVisitID.Value;
                scheduledOperationNameMapp.Id.ScheduleId = clsOperationName.nScheduleID.Value;
                scheduledOperationNameMapp.Id.OperationNo = clsOperationName.nOperationNo.Value;
                scheduledOperationNameMapp.OperationScale = clsOperationName.strOperationScale;
                scheduledOperationNameMapp.Operation = clsOperationName.strOperation;
                nReturnNum = idao.InsertScheduledOperationName(scheduledOperationNameMapp);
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
