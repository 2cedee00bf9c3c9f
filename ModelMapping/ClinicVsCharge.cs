/*
 * Maps one CLINIC_VS_CHARGE row. It links a clinic item and a charge item number, which form the
 * key, to one charge item's class, code, spec, units and amount.
 */
namespace ModelMapping
{
    /// <summary>
    /// CLINIC_VS_CHARGE: 诊疗项目与价表项目对照.
    /// </summary>
    public class ClinicVsCharge
    {
        public virtual ClinicVsChargeId Id { get; set; }

        public virtual string ChargeItemClass { get; set; }

        public virtual string ChargeItemCode { get; set; }

        public virtual string ChargeItemSpec { get; set; }

        public virtual string Units { get; set; }

        public virtual decimal? Amount { get; set; }
    }
}
