namespace ModelMapping
{
    /// <summary>
    /// The key of OLD_DIAGNOSIS_DICT.
    /// </summary>
    public class OldDiagnosisDictId : CompositeKey
    {
        public virtual string DiagnosisCode { get; set; }

        public virtual string DiagnosisName { get; set; }
    }
}
