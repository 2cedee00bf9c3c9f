/*
 * A fee class row of INP_RCPT_FEE_DICT, keyed in Mappings by FeeClassCode; SerialNo is an ordinary
 * nullable column.
 */
namespace ModelMapping
{
    /// <summary>
    /// INP_RCPT_FEE_DICT
    /// </summary>
    public class InpRcptFeeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string FeeClassCode { get; set; }

        public virtual string FeeClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
