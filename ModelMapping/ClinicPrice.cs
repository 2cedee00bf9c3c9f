/*
 * One clinic registration price for each charge type, with no composite key.
 */
namespace ModelMapping
{
    /// <summary>
    /// CLINIC_PRICE: 各费别的门诊挂号费
    /// </summary>
    public class ClinicPrice
    {
        public virtual string ChargeType { get; set; }

        public virtual decimal? Price { get; set; }
    }
}
