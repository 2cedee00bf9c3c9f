namespace ModelMapping
{
    /// <summary>
    /// The key of OUTER_CODING_CONFIG.
    /// </summary>
    public class OuterCodingConfigId : CompositeKey
    {
        public virtual string Topic { get; set; }

        public virtual string CodingSchm { get; set; }
    }
}
