/*
 * Filter with a patient ID, a nullable visit ID and nullable start and end times; nothing checks
 * that start comes before end.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 特护记录查询条件
    /// </summary>
    public class IHDSpecialNurseRecordQry
    {
        public string strPatientID { get; set; }

        public int? nVisitId { get; set; }

        public DateTime? dtStartTime { get; set; }

        public DateTime? dtEndTime { get; set; }
    }
}
