/*
 * Maps one OUTER_CODING_CONFIG_INDEX row, which gives a numeric index for a topic and coding
 * scheme.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTER_CODING_CONFIG_INDEX
    /// </summary>
    public class OuterCodingConfigIndex
    {
        public virtual decimal? OuterCodingIndex { get; set; }

        public virtual string Topic { get; set; }

        public virtual string CodingSchm { get; set; }
    }
}
