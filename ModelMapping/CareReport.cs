/*
 * Maps one CARE_REPORT row, identified by the composite CareReportId of patient, visit and item
 * number.
 */
namespace ModelMapping
{
    /// <summary>
    /// CARE_REPORT: 护理记录
    /// </summary>
    public class CareReport
    {
        public virtual CareReportId Id { get; set; }

        public virtual string DocumentType { get; set; }

        public virtual string DocumentIdentify { get; set; }
    }
}
