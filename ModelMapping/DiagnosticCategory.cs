namespace ModelMapping
{
    /// <summary>
    /// DIAGNOSTIC_CATEGORY: 病人诊断的分类（疾病编码）
    /// </summary>
    public class DiagnosticCategory
    {
        public virtual DiagnosticCategoryId Id { get; set; }
    }
}
