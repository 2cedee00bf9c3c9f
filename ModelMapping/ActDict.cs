/*
 * Maps ACT_DICT: each activity code and name, with its class and subclass codes and the id of its
 * data source.
 */
namespace ModelMapping
{
    /// <summary>
    /// ACT_DICT: 活动字典
    /// </summary>
    public class ActDict
    {
        public virtual string ActCode { get; set; }

        public virtual string ActName { get; set; }

        public virtual string ActClassCode { get; set; }

        public virtual string ActSubclassCode { get; set; }

        public virtual string ActDatasourceId { get; set; }
    }
}
