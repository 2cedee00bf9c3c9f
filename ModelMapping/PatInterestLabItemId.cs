/*
 * Keys a patient's lab item of interest by patient, nullable visit ID and lab result item name.
 * PatInterestLabItem holds nothing beyond this key.
 */
namespace ModelMapping
{
    /// <summary>
    /// key of PAT_INTEREST_LAB_ITEM
    /// </summary>
    public class PatInterestLabItemId : CompositeKey
    {
        public string PatientId { get; set; }

        public decimal? VisitId { get; set; }

        public string LabResultItemName { get; set; }
    }
}
