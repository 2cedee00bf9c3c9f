/*
 * Maps one DIAGNOSIS_DICT row: a diagnosis code, its name and an input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSIS_DICT
    /// </summary>
    public class DiagnosisDict
    {
        public virtual string DiagnosisCode { get; set; }

        public virtual string DiagnosisName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
