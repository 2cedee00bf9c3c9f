/*
 * Maps ACT_LINK: the Id key holds the source ActId, with a link type code and the target
 * activity's id.
 */
namespace ModelMapping
{
    /// <summary>
    /// ACT_LINK: 活动关联 (源活动、关联类型、目标活动)
    /// </summary>
    public class ActLink
    {
        public virtual ActLinkId Id { get; set; }

        public virtual string LinkTypeCode { get; set; }

        public virtual decimal? TargetActId { get; set; }
    }
}
