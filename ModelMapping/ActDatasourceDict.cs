/*
 * Maps ACT_DATASOURCE_DICT: each activity data source's id and type, the address with the access
 * user and password used to reach it, and a detail target.
 */
namespace ModelMapping
{
    /// <summary>
    /// ACT_DATASOURCE_DICT: 活动数据源字典
    /// </summary>
    public class ActDatasourceDict
    {
        public virtual string ActDatasourceId { get; set; }

        public virtual string DatasourceType { get; set; }

        public virtual string DatasourceAddress { get; set; }

        public virtual string AccessUser { get; set; }

        public virtual string AccessPwd { get; set; }

        public virtual string DetailTarget { get; set; }
    }
}
