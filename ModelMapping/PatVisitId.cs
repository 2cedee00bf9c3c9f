/*
 * Keys an inpatient stay by patient ID and a non-nullable stay number.
 */
namespace ModelMapping
{
    /// <summary>
    /// PAT_VISIT的键
    /// </summary>
    public class PatVisitId : CompositeKey
    {
        /// <summary>
        /// Leaves PatientId null and VisitId at 0.
        /// </summary>
        public PatVisitId()
        {
        }

        /// <summary>
        /// For example, new PatVisitId("P1", 2) sets PatientId to "P1" and VisitId to 2.
        /// </summary>
        public PatVisitId(string strPatientId, decimal decVisitId)
        {
            PatientId = strPatientId;
            VisitId = decVisitId;
        }

        public string PatientId { get; set; }

        public decimal VisitId { get; set; }
    }
}
