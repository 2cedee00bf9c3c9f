/*
 * Keys a treatment line by serial number plus a nullable item number.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_TREAT_REC 的主键
    /// </summary>
    public class OutpTreatRecId : CompositeKey
    {
        public string SerialNo { get; set; }

        public decimal? ItemNo { get; set; }
    }
}
