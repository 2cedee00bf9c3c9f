/*
 * Maps one MEDICAL_PAY_WAY_DICT row of serial number, pay-way name and input code, and every
 * property is nullable.
 */
namespace ModelMapping
{
    /// <summary>
    /// MEDICAL_PAY_WAY_DICT
    /// </summary>
    public class MedicalPayWayDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string PayWayName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
