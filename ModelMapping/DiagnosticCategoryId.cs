/*
 * Key of DIAGNOSTIC_CATEGORY. It extends the diagnosis key of patient, visit, type and number with
 * a diagnosis code, so one diagnosis can hold several codes.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSTIC_CATEGORY 的主键
    /// </summary>
    public class DiagnosticCategoryId : CompositeKey
    {
        public string PatientId { get; set; }

        public decimal? VisitId { get; set; }

        public string DiagnosisType { get; set; }

        public decimal? DiagnosisNo { get; set; }

        public string DiagnosisCode { get; set; }
    }
}
