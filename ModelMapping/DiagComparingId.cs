/*
 * Key of DIAG_COMPARING. VisitId is nullable, and CompositeKey counts two null visit ids as equal.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAG_COMPARING 的主键
    /// </summary>
    public class DiagComparingId : CompositeKey
    {
        public string PatientId { get; set; }

        public decimal? VisitId { get; set; }

        public string DiagCompareGroup { get; set; }
    }
}
