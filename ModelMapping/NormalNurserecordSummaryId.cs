namespace ModelMapping
{
    /// <summary>
    /// The key of NORMAL_NURSERECORD_SUMMARY.
    /// </summary>
    public class NormalNurserecordSummaryId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }
    }
}
