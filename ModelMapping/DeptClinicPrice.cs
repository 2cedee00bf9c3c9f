/*
 * Registration price for one department and charge type, keyed by DeptClinicPriceId.
 */
namespace ModelMapping
{
    /// <summary>
    /// DEPT_CLINIC_PRICE: 特殊科室各费别的挂号费
    /// </summary>
    public class DeptClinicPrice
    {
        public virtual DeptClinicPriceId Id { get; set; }

        public virtual decimal? Price { get; set; }
    }
}
