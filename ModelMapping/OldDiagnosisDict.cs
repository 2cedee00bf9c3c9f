/*
 * Maps one OLD_DIAGNOSIS_DICT row, whose code and name form the key held in Id.
 */
namespace ModelMapping
{
    /// <summary>
    /// OLD_DIAGNOSIS_DICT
    /// </summary>
    public class OldDiagnosisDict
    {
        public virtual OldDiagnosisDictId Id { get; set; }

        public virtual string InputCode { get; set; }
    }
}
