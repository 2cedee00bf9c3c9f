namespace ModelMapping
{
    /// <summary>
    /// DIAG_CORR_DICT: 诊断对应字典
    /// </summary>
    public class DiagCorrDict
    {
        public virtual string DiagCorrCode { get; set; }

        public virtual string DiagCorrName { get; set; }
    }
}
