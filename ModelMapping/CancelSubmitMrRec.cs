/*
 * Holds one CANCEL_SUBMIT_MR_REC row, a withdrawn submission of a patient's medical record. It is
 * keyed by the single SerialNo and not by a CompositeKey class.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// CANCEL_SUBMIT_MR_REC: 解除病案提交记录，键为流水号
    /// </summary>
    public class CancelSubmitMrRec
    {
        /// <summary>
        /// The key is a nullable decimal, so a new instance has no serial number until one is
        /// assigned.
        /// </summary>
        public virtual decimal? SerialNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitType { get; set; }

        public virtual string InpNo { get; set; }

        public virtual string PatientName { get; set; }

        public virtual string SubmitDeptCode { get; set; }

        public virtual string SubmitDept { get; set; }

        public virtual string SubmitDoctorId { get; set; }

        public virtual string SubmitDoctor { get; set; }

        public virtual DateTime? CancelSubmitDate { get; set; }

        public virtual string Operator { get; set; }
    }
}
