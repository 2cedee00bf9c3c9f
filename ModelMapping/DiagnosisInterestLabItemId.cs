/*
 * Key pairing a diagnosis description with a lab result item name; CompositeKey compares both
 * strings.
 */
namespace ModelMapping
{
    /// <summary>
    /// key of DIAGNOSIS_INTEREST_LAB_ITEM
    /// </summary>
    public class DiagnosisInterestLabItemId : CompositeKey
    {
        public string DiagnosisDesc { get; set; }

        public string LabResultItemName { get; set; }
    }
}
