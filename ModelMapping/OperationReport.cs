/*
 * Maps one OPERATION_REPORT row keyed by operation number and item number. It describes a report
 * by its data type and document type, a schedule id, and two pairs of media name and path.
 */
namespace ModelMapping
{
    /// <summary>
    /// OPERATION_REPORT: 手术术中报告
    /// </summary>
    public class OperationReport
    {
        public virtual OperationReportId Id { get; set; }

        public virtual string DataType { get; set; }

        public virtual string DocumentType { get; set; }

        public virtual string FillerScheduleId { get; set; }

        public virtual string FirstMediaName { get; set; }

        public virtual string FirstPath { get; set; }

        public virtual string SecondMediaName { get; set; }

        public virtual string SecondPath { get; set; }
    }
}
