/*
 * Holds one inpatient stay: admission time, admitting department and discharge time, with the
 * patient and stay number kept in Id.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// PAT_VISIT: 病人住院就诊记录，键为病人ID和住院次数
    /// </summary>
    public class PatVisit
    {
        public virtual PatVisitId Id { get; set; }

        public virtual DateTime? AdmissionDateTime { get; set; }

        public virtual string DeptAdmissionTo { get; set; }

        /// <summary>
        /// This is nullable, so a stay with no discharge time recorded reads null.
        /// </summary>
        public virtual DateTime? DischargeDateTime { get; set; }
    }
}
