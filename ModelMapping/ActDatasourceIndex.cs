namespace ModelMapping
{
    /// <summary>
    /// ACT_DATASOURCE_INDEX: 活动数据源与索引关系; Id is made with the entity, as the rules fill it in place
    /// </summary>
    public class ActDatasourceIndex
    {
        public virtual ActDatasourceIndexId Id { get; set; } = new ActDatasourceIndexId();

        public virtual string IndexVal { get; set; }

        public virtual string IndexValType { get; set; }
    }
}
