/*
 * Holds one outpatient prepayment receipt: receipt number, patient, a nullable amount and the
 * transaction type, all as virtual properties.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_PREPAY_RCPT: 门诊预交金收据
    /// </summary>
    public class OutpPrepayRcpt
    {
        public virtual string RcptNo { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual string TransactType { get; set; }
    }
}
