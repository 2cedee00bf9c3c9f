namespace ModelMapping
{
    /// <summary>
    /// The key of ACT_LINK.
    /// </summary>
    public class ActLinkId : CompositeKey
    {
        public virtual decimal ActId { get; set; }
    }
}
