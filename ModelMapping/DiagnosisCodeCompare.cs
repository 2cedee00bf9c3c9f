/*
 * Maps an old diagnosis code and name, which form the key, to a new code and name.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSIS_CODE_COMPARE
    /// </summary>
    public class DiagnosisCodeCompare
    {
        public virtual DiagnosisCodeCompareId Id { get; set; }

        public virtual string NewCode { get; set; }

        public virtual string NewName { get; set; }
    }
}
