/*
 * Keys a prescription line by serial number plus a nullable item number.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_PRESC 的主键
    /// </summary>
    public class OutpPrescId : CompositeKey
    {
        public string SerialNo { get; set; }

        public decimal? ItemNo { get; set; }
    }
}
