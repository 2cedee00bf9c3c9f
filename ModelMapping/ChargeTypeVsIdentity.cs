/*
 * Pairs an identity with a charge type. The key holds only the charge type, so each charge type
 * has one identity.
 */
namespace ModelMapping
{
    /// <summary>
    /// 身份与费别对照 CHARGE_TYPE_VS_IDENTITY
    /// </summary>
    public class ChargeTypeVsIdentity
    {
        public virtual ChargeTypeVsIdentityId Id { get; set; }

        public virtual string Identity { get; set; }
    }
}
