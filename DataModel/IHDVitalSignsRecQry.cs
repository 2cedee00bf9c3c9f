/*
 * Patient filter with a date range and a single date; the class does not say which one applies
 * when both are set.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 生命体征记录查询条件(按病人和日期)
    /// </summary>
    public class IHDVitalSignsRecQry
    {
        public string strPatientId { get; set; }

        public DateTime? dtRecordingDateFrom { get; set; }

        public DateTime? dtRecordingDateTo { get; set; }

        public DateTime? dtRecordingDate { get; set; }
    }
}
