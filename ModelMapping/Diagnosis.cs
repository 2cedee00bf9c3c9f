namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSIS: 病人诊断
    /// </summary>
    public class Diagnosis
    {
        public virtual DiagnosisId Id { get; set; }

        public virtual string DiagnosisDesc { get; set; }
    }
}
