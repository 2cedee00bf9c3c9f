/*
 * Maps one exam appointment: exam number, patient identity and contact details, clinical reasons
 * for the exam, requesting department and physician, schedule and notice, money fields, visit data
 * and a status string. Its fields largely match ExamMaster, with ScheduledDate in place of
 * ScheduledDateTime, extra contact fields, and no performing, reporting or result fields, so the
 * two types share no members and values pass between them only by copying each property.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// 检查预约 EXAM_APPOINTS
    /// </summary>
    public class ExamAppoints
    {
        /// <summary>
        /// Plain string with no key object; the class itself does not mark which property is the
        /// identifier.
        /// </summary>
        public virtual string ExamNo { get; set; }

        public virtual decimal? PriorityIndicator { get; set; }

        public virtual string LocalIdClass { get; set; }

        public virtual string PatientLocalId { get; set; }

        public virtual string PatientId { get; set; }

        /// <summary>
        /// Nullable here, unlike the non-nullable VisitId in key classes such as DoctorOrdersId.
        /// </summary>
        public virtual decimal? VisitId { get; set; }

        public virtual string Name { get; set; }

        public virtual string NamePhonetic { get; set; }

        public virtual string Sex { get; set; }

        public virtual DateTime? DateOfBirth { get; set; }

        public virtual string BirthPlace { get; set; }

        public virtual string Identity { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string MailingAddress { get; set; }

        public virtual string ZipCode { get; set; }

        public virtual string PhoneNumber { get; set; }

        public virtual string ExamClass { get; set; }

        public virtual string ExamSubClass { get; set; }

        public virtual string ExamReason { get; set; }

        public virtual string ClinSymp { get; set; }

        public virtual string PhysSign { get; set; }

        public virtual string RelevantLabTest { get; set; }

        public virtual string RelevantDiag { get; set; }

        public virtual string ClinDiag { get; set; }

        public virtual string ExamMode { get; set; }

        public virtual string ExamGroup { get; set; }

        public virtual string PerformedBy { get; set; }

        public virtual string PatientSource { get; set; }

        public virtual string Facility { get; set; }

        public virtual DateTime? ReqDateTime { get; set; }

        public virtual string ReqDept { get; set; }

        public virtual string ReqPhysician { get; set; }

        public virtual string ReqMemo { get; set; }

        /// <summary>
        /// Typed DateTime?, so any time part given is kept despite the name.
        /// </summary>
        public virtual DateTime? ScheduledDate { get; set; }

        public virtual string Notice { get; set; }

        /// <summary>
        /// Costs and Charges are separate nullable amounts; neither is derived from the other here.
        /// </summary>
        public virtual decimal? Costs { get; set; }

        public virtual decimal? Charges { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitNo { get; set; }

        /// <summary>
        /// A string, whereas EcgExamData.Status is a nullable decimal; values do not convert
        /// between them.
        /// </summary>
        public virtual string Status { get; set; }
    }
}
