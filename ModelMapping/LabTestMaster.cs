/*
 * The master row of one lab test in LAB_TEST_MASTER, keyed in Mappings by TestNo. It holds the
 * patient data kept with the test, the specimen and its times, and who ordered, performed and
 * verified the test. It also holds the test's cost, billing and print state. NHibernate maps each
 * property to its column by the rule in Mappings.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// 检验主记录 LAB_TEST_MASTER
    /// </summary>
    public class LabTestMaster
    {
        /// <summary>
        /// The key, column TEST_NO; LabResultId and LabTestItemsId each carry a TestNo property of
        /// their own.
        /// </summary>
        public virtual string TestNo { get; set; }

        public virtual decimal? PriorityIndicator { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual string WorkingId { get; set; }

        public virtual DateTime? ExecuteDate { get; set; }

        public virtual string Name { get; set; }

        public virtual string NamePhonetic { get; set; }

        public virtual string ChargeType { get; set; }

        public virtual string Sex { get; set; }

        /// <summary>
        /// A nullable decimal here, whereas InfectDiagReport keeps Age as text.
        /// </summary>
        public virtual decimal? Age { get; set; }

        public virtual string TestCause { get; set; }

        public virtual string RelevantClinicDiag { get; set; }

        public virtual string Specimen { get; set; }

        public virtual string NotesForSpcm { get; set; }

        /// <summary>
        /// Maps to SPCM_RECEIVED_DATE_TIME, with one underscore at each lowercase-to-uppercase
        /// step.
        /// </summary>
        public virtual DateTime? SpcmReceivedDateTime { get; set; }

        public virtual DateTime? SpcmSampleDateTime { get; set; }

        public virtual DateTime? RequestedDateTime { get; set; }

        public virtual string OrderingDept { get; set; }

        public virtual string OrderingProvider { get; set; }

        public virtual string PerformedBy { get; set; }

        public virtual string ResultStatus { get; set; }

        public virtual DateTime? ResultsRptDateTime { get; set; }

        public virtual string Transcriptionist { get; set; }

        public virtual string VerifiedBy { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Charges { get; set; }

        /// <summary>
        /// Indicators are nullable decimals, so null and 0 are separate values.
        /// </summary>
        public virtual decimal? BillingIndicator { get; set; }

        public virtual decimal? PrintIndicator { get; set; }

        public virtual string Subject { get; set; }

        public virtual DateTime? DateOfBirth { get; set; }

        public virtual string PatientSource { get; set; }

        public virtual DateTime? VisitDate { get; set; }

        public virtual decimal? VisitNo { get; set; }
    }
}
