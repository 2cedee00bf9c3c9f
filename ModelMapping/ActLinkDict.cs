/*
 * Maps ACT_LINK_DICT: each link code with its text; ActLink here is a string, not the ActLink
 * entity.
 */
namespace ModelMapping
{
    /// <summary>
    /// ACT_LINK_DICT: 活动关联类型字典
    /// </summary>
    public class ActLinkDict
    {
        public virtual string ActLinkCode { get; set; }

        public virtual string ActLink { get; set; }
    }
}
