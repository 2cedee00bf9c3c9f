/*
 * Maps one record type with its ID and name, a nullable time limit value and a description.
 */
namespace ModelMapping
{
    /// <summary>
    /// EMR_TIMELINE_DICT: 病历时限字典
    /// </summary>
    public class EmrTimelineDict
    {
        public virtual string EmrTypeId { get; set; }

        public virtual string EmrTypeName { get; set; }

        public virtual decimal? EmrRecTimeline { get; set; }

        public virtual string Description { get; set; }
    }
}
