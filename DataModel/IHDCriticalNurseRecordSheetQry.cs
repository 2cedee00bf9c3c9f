/*
 * Filters nursing sheet entries by patient, visit, and an optional start and end time.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 危重病人护理记录查询条件
    /// </summary>
    public class IHDCriticalNurseRecordSheetQry
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public DateTime? dtStartTime { get; set; }

        public DateTime? dtEndTime { get; set; }
    }
}
