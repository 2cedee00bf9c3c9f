/*
 * Maps an exam template header: template ID and name, exam class, who created it and when,
 * prefilled request text, urgency, and the performing department code and name.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// 检查模板 EXAM_TEMPLATE_MASTER
    /// </summary>
    public class ExamTemplateMaster
    {
        /// <summary>
        /// Nullable decimal with no key object; ExamTemplateItemsId carries the same ID type.
        /// </summary>
        public virtual decimal? ExamTemplateId { get; set; }

        public virtual string ExamTemplateName { get; set; }

        public virtual string ExamClassName { get; set; }

        public virtual string CreateDept { get; set; }

        public virtual string CreateDoctor { get; set; }

        public virtual DateTime? CreateDate { get; set; }

        public virtual string ExamReason { get; set; }

        public virtual string ClinicSymptom { get; set; }

        public virtual string PhysicalSign { get; set; }

        public virtual string ClinicDiagnose { get; set; }

        public virtual string RelavantDiagnose { get; set; }

        public virtual string RelevantLabTast { get; set; }

        public virtual string RequireMemo { get; set; }

        /// <summary>
        /// Nullable decimal, so a template without urgency reads as null.
        /// </summary>
        public virtual decimal? Urgency { get; set; }

        public virtual string PerfromDeptCode { get; set; }

        public virtual string PerfromDeptName { get; set; }
    }
}
