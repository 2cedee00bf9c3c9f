/*
 * Maps one OUTER_CODING_CONFIG row keyed by topic and coding scheme. It names a dictionary table,
 * a data filter, and the fields for outer code, standard code and text, each with a nullable
 * length.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTER_CODING_CONFIG
    /// </summary>
    public class OuterCodingConfig
    {
        public virtual OuterCodingConfigId Id { get; set; }

        public virtual decimal? OuterCodeLength { get; set; }

        public virtual decimal? StdCodeLength { get; set; }

        public virtual decimal? TextLength { get; set; }

        public virtual string DataFilter { get; set; }

        public virtual string DictTableName { get; set; }

        public virtual string OuterCodeField { get; set; }

        public virtual string StdCodeField { get; set; }

        public virtual string TextField { get; set; }
    }
}
