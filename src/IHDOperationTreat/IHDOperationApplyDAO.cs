/*
 * Fills the caller's IHDOperationApply from an HQL query over OperationSchedule entities. The
 * return value reports whether any schedule row was found.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDOperationTreat
{
    /// <summary>
    /// 手术科室手术计划安排的数据操作类
    /// </summary>
    public class IHDOperationApplyDAO : BaseDAO, IIHDOperationApplyDAO
    {
        public IHDOperationApplyDAO(ISession session) : base(session) { }

        /// <summary>
        /// 手术科室手术计划安排
        /// </summary>
        /// <param name="strHql">查询手术安排(OperationSchedule)的HQL</param>
        /// <param name="clsOperationApply">手术科室手术计划安排实体</param>
        /// <returns>查到返回1，否则0</returns>
        public int GetOperationSchedule(string strHql, ref IHDOperationApply clsOperationApply)
        {
            int nReturn = 0;
            IList<OperationSchedule> list = session.CreateQuery(strHql).List<OperationSchedule>();
            // The object is not reset, and each row overwrites the same fields, so with several
            // rows the last one wins. With no rows, the object keeps the values it already had.
            foreach (OperationSchedule entity in list)
            {
                clsOperationApply.strPatientID = entity.PatientId;
                clsOperationApply.nVisitID = DataTransactionMethod.GetIntValue(entity.VisitId);
                clsOperationApply.nScheduleID = DataTransactionMethod.GetIntValue(entity.ScheduleId);
                clsOperationApply.dtScheduleDateTime = entity.ScheduledDateTime;
                clsOperationApply.strOperatingRoom = entity.OperatingRoom;
                clsOperationApply.strOperatingRoomNo = entity.OperatingRoomNo;
                clsOperationApply.nSequence = DataTransactionMethod.GetIntValue(entity.Sequence);
                clsOperationApply.strSurgeon = entity.Surgeon;
                // The result becomes 1 as soon as one row arrives. It is not a row count.
                nReturn = 1;
            }
            return nReturn;
        }
    }
}
