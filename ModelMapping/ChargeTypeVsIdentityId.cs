namespace ModelMapping
{
    /// <summary>
    /// The key of CHARGE_TYPE_VS_IDENTITY.
    /// </summary>
    public class ChargeTypeVsIdentityId : CompositeKey
    {
        public virtual string ChargeType { get; set; }
    }
}
