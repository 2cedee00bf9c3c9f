namespace ModelMapping
{
    /// <summary>
    /// SYSTEM_POLICY: one row a policy, its value kept as text.
    /// </summary>
    public class SystemPolicy
    {
        public virtual decimal PolicyId { get; set; }

        public virtual string PolicyValue { get; set; }
    }
}
