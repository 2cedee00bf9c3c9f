/*
 * Maps one item of an exam with its own scheduling, performing and reporting fields, so each item
 * carries times, staff and result status apart from the ExamMaster row with the same ExamNo.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// 检查主项目 EXAM_MASTER_ITEMS
    /// </summary>
    public class ExamMasterItems
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string ExamNo { get; set; }

        public virtual string ExamSubClass { get; set; }

        public virtual string ExamItem { get; set; }

        public virtual string ExamItemCode { get; set; }

        public virtual string PatientLocalId { get; set; }

        public virtual string DicomModality { get; set; }

        public virtual string Device { get; set; }

        public virtual DateTime? ScheduledDateTime { get; set; }

        public virtual string Notice { get; set; }

        public virtual DateTime? ExamDateTime { get; set; }

        public virtual DateTime? ReportDateTime { get; set; }

        public virtual string Technician { get; set; }

        public virtual string Reporter { get; set; }

        public virtual string Verifier { get; set; }

        /// <summary>
        /// Nullable decimal, the same type as ExamMasterItemReport.ReportNo.
        /// </summary>
        public virtual decimal? ReportNo { get; set; }

        public virtual string ResultStatus { get; set; }

        public virtual decimal? Costs { get; set; }

        /// <summary>
        /// A string ID, separate from the nullable decimal SerialNo above.
        /// </summary>
        public virtual string ItemId { get; set; }
    }
}
