namespace ModelMapping
{
    /// <summary>
    /// The key of INFORMATION.
    /// </summary>
    public class InformationId : CompositeKey
    {
        public virtual string AppName { get; set; }

        public virtual decimal? Role { get; set; }
    }
}
