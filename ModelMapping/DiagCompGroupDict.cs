namespace ModelMapping
{
    /// <summary>
    /// DIAG_COMP_GROUP_DICT: 诊断对照组字典
    /// </summary>
    public class DiagCompGroupDict
    {
        public virtual string DiagCompGroupCode { get; set; }

        public virtual string DiagCompGroupName { get; set; }
    }
}
