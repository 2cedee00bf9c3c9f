/*
 * Maps ACT_CLASS_DICT: each activity class code with its name.
 */
namespace ModelMapping
{
    /// <summary>
    /// ACT_CLASS_DICT: 活动类别字典
    /// </summary>
    public class ActClassDict
    {
        public virtual string ActClassCode { get; set; }

        public virtual string ActClassName { get; set; }
    }
}
