/*
 * Handles operation schedule notices. It reads the highest schedule id and counts as single HQL
 * scalars, deletes and inserts with an immediate flush, and runs HQL bulk updates. It also turns
 * queried OperationSchedule entities into status entries holding patient, visit and schedule id.
 * GetPatScheduleOperOrderCount is a plain alias of GetOperationScheduleCount.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术安排通知的数据操作类
    /// </summary>
    public class OperationScheduleDAO : BaseDAO, IOperationScheduleDAO
    {
        public OperationScheduleDAO(ISession session) : base(session) { }

        /// <summary>
        /// 获取最大手术安排通知编号
        /// </summary>
        /// <param name="strHql">HQL语句</param>
        /// <param name="nOperationScheduleId">最大手术安排通知编号，没有安排时为0</param>
        /// <returns>1成功</returns>
        public int GetMaxOperationScheduleId(string strHql, ref int nOperationScheduleId)
        {
            int nReturn = 0;
            // UniqueResult requires at most one row, and the scalar is converted to int by
            // TakeUniqueResultTransfer.
            object o = session.CreateQuery(strHql).UniqueResult();
            nOperationScheduleId = DataTransactionMethod.TakeUniqueResultTransfer<int>(o);
            nReturn = 1;
            return nReturn;
        }

        /// <summary>
        /// 删除手术安排通知单
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <returns>删除的记录数</returns>
        public int DeleteOperationSchedule(string strHql)
        {
            int nReturn = 0;
            // Removes every entity the query selects and flushes, returning how many were deleted.
            // Zero matches gives 0.
            nReturn = session.Delete(strHql);
            session.Flush();
            return nReturn;
        }

        /// <summary>
        /// 更新手术安排通知
        /// </summary>
        /// <param name="strHql">update语句(HQL)</param>
        /// <returns>更新的记录数</returns>
        public int UpdateOperationSchedule(string strHql)
        {
            int nReturn = 0;
            // Runs in the database as a bulk statement. Entities already loaded in this session
            // keep their earlier field values.
            nReturn = session.CreateQuery(strHql).ExecuteUpdate();
            return nReturn;
        }

        /// <summary>
        /// 获取手术状态: 确认标志1为已完成，0为未执行
        /// </summary>
        /// <param name="strHql">查询手术安排(OperationSchedule)的HQL</param>
        /// <param name="clsListOperationResultStatusInfo">手术结果状态列表</param>
        /// <returns>列表记录数</returns>
        public int GetOperationScheduleResultStatusList(string strHql,
            ref IHDOperationResultStatusInfoList clsListOperationResultStatusInfo)
        {
            int nReturn = 0;
            // Emptied first so repeated calls do not accumulate entries.
            clsListOperationResultStatusInfo.Clear();
            // The HQL must select whole OperationSchedule entities for the typed list.
            IList<OperationSchedule> list = session.CreateQuery(strHql).List<OperationSchedule>();
            foreach (OperationSchedule entity in list)
            {
                IHDOperationResultStatusInfo clsOperationResultStatusInfo = new IHDOperationResultStatusInfo();
                // Example: an AckIndicator of 1 gives IHD_OPERATION_RESULT_COMPLETE, and 0, 2 or
                // any other converted value gives IHD_OPERATION_RESULT_UNEXECUTED.
                if (DataTransactionMethod.GetIntValue(entity.AckIndicator) == 1)
                    clsOperationResultStatusInfo.eOperationResultStatus = IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_COMPLETE;
                else
                    clsOperationResultStatusInfo.eOperationResultStatus = IHDEnumOperationResultStatus.IHD_OPERATION_RESULT_UNEXECUTED;
                clsOperationResultStatusInfo.strPatientID = entity.PatientId;
                clsOperationResultStatusInfo.nVisitID = DataTransactionMethod.GetIntValue(entity.VisitId);
                // The schedule id is reported in the field nOperID.
                clsOperationResultStatusInfo.nOperID = DataTransactionMethod.GetIntValue(entity.ScheduleId);
                clsListOperationResultStatusInfo.Add(clsOperationResultStatusInfo);
            }
            // The returned value is the number of status entries, one per schedule row.
            nReturn = clsListOperationResultStatusInfo.Count;
            return nReturn;
        }

        /// <summary>
        /// 插入手术安排通知
        /// </summary>
        /// <param name="entity">待插入实体</param>
        /// <returns>1成功</returns>
        public int InsertOperationSchedule(OperationSchedule entity)
        {
            int nReturn = 0;
            session.Save(entity);
            // Save then Flush makes the insert reach the database now, so key conflicts throw
            // inside this call.
            session.Flush();
            nReturn = 1;
            return nReturn;
        }

        /// <summary>
        /// 获取手术安排计数
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nCount">计数</param>
        /// <returns>1成功</returns>
        public int GetOperationScheduleCount(string strHql, ref int nCount)
        {
            int nReturn = 0;
            object o = session.CreateQuery(strHql).UniqueResult();
            // Unlike the max lookup, the count goes through GetIntValue with an explicit int cast
            // instead of TakeUniqueResultTransfer.
            nCount = (int)DataTransactionMethod.GetIntValue(o);
            // Returns 1 regardless of the count, which arrives only through nCount.
            nReturn = 1;
            return nReturn;
        }

        /// <summary>
        /// 获取病人手术安排结果集数量
        /// </summary>
        /// <param name="strHql">带查询条件的HQL</param>
        /// <param name="nCount">计数</param>
        /// <returns>1成功</returns>
        public int GetPatScheduleOperOrderCount(string strHql, ref int nCount)
        {
            // Delegates unchanged, so the same single-row HQL rule and the fixed return code of 1
            // apply.
            return GetOperationScheduleCount(strHql, ref nCount);
        }
    }
}
