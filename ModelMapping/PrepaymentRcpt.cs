/*
 * Holds one prepayment receipt; its shape matches OutpPrepayRcpt property for property.
 */
namespace ModelMapping
{
    /// <summary>
    /// PREPAYMENT_RCPT: 预交金收据.
    /// </summary>
    public class PrepaymentRcpt
    {
        public virtual string RcptNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual string TransactType { get; set; }
    }
}
