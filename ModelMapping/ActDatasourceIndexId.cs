namespace ModelMapping
{
    /// <summary>
    /// The key of ACT_DATASOURCE_INDEX.
    /// </summary>
    public class ActDatasourceIndexId : CompositeKey
    {
        public virtual string ActDatasourceId { get; set; }

        public virtual string IndexCol { get; set; }
    }
}
