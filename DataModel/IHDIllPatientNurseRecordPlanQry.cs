/*
 * Filters nursing plan entries by patient, visit and a time window; any field may be left null.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 病人护理记录计划查询条件
    /// </summary>
    public class IHDIllPatientNurseRecordPlanQry
    {
        public string strPatientId { get; set; }

        public int? nVisitId { get; set; }

        public DateTime? dtStartTime { get; set; }

        public DateTime? dtEndTime { get; set; }
    }
}
