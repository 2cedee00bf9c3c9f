/*
 * Key of CLINIC_VS_CHARGE. ChargeItemNo lets one clinic item link to several charge items, and
 * CompositeKey treats two null numbers as equal.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of CLINIC_VS_CHARGE.
    /// </summary>
    public class ClinicVsChargeId : CompositeKey
    {
        public virtual string ClinicItemClass { get; set; }

        public virtual string ClinicItemCode { get; set; }

        public virtual decimal? ChargeItemNo { get; set; }
    }
}
