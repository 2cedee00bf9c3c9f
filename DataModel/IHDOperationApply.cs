/*
 * One scheduled operation entry: schedule time and id, sequence, patient and visit ids, room and
 * room number, and surgeon. Its nSequence, strOperatingRoom, strOperatingRoomNo, strSurgeon and
 * dtScheduleDateTime have the same names and types as in IHDOperation.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 手术科室手术计划安排: one row of OPERATION_SCHEDULE
    /// </summary>
    public class IHDOperationApply
    {
        public DateTime? dtScheduleDateTime { get; set; }

        public int? nScheduleID { get; set; }

        public int? nSequence { get; set; }

        public int? nVisitID { get; set; }

        public string strOperatingRoom { get; set; }

        public string strOperatingRoomNo { get; set; }

        public string strPatientID { get; set; }

        public string strSurgeon { get; set; }
    }
}
