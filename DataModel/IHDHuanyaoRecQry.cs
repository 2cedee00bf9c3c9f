/*
 * Filters dressing change records by patient, visit and date window; a start and end one midnight
 * apart select exactly one day.
 */
using System;

namespace EMRS.DataModel
{
    /// <summary>
    /// 换药记录查询条件（起始时间含，结束时间不含）
    /// </summary>
    public class IHDHuanyaoRecQry
    {
        public string strPatientId { get; set; }
        public int? nVisitId { get; set; }
        public DateTime? dtHuanyaoDateStart { get; set; }
        public DateTime? dtHuanyaoDateEnd { get; set; }
    }
}
