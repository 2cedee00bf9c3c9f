namespace ModelMapping
{
    /// <summary>
    /// The key of DIAGNOSIS_CODE_COMPARE.
    /// </summary>
    public class DiagnosisCodeCompareId : CompositeKey
    {
        public virtual string OldCode { get; set; }

        public virtual string OldName { get; set; }
    }
}
