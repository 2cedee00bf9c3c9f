/*
 * Carries one outpatient record sheet as virtual text properties, one for each section such as
 * history, examination, diagnosis and advice. Its key Id combines visit date, visit number and an
 * ordinal, so one visit can own several sheets that differ only by Ordinal.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_MR: 门诊病历单
    /// </summary>
    public class OutpMr
    {
        public virtual OutpMrId Id { get; set; }

        /// <summary>
        /// PatientId is an ordinary column here, not part of the key.
        /// </summary>
        public virtual string PatientId { get; set; }

        public virtual string IllnessDesc { get; set; }

        public virtual string Anamnesis { get; set; }

        public virtual string FamilyIll { get; set; }

        public virtual string Marrital { get; set; }

        public virtual string Individual { get; set; }

        public virtual string Menses { get; set; }

        public virtual string MedHistory { get; set; }

        public virtual string BodyExam { get; set; }

        public virtual string DiagDesc { get; set; }

        public virtual string Advice { get; set; }

        public virtual string Doctor { get; set; }

        public virtual string OperationRecord { get; set; }

        public virtual string MedicalRecord { get; set; }
    }
}
