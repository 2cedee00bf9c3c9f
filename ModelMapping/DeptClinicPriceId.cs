/*
 * Key of DEPT_CLINIC_PRICE; CompositeKey compares DeptCode and ChargeType.
 */
namespace ModelMapping
{
    /// <summary>
    /// DEPT_CLINIC_PRICE 的主键
    /// </summary>
    public class DeptClinicPriceId : CompositeKey
    {
        public string DeptCode { get; set; }

        public string ChargeType { get; set; }
    }
}
