/*
 * Pairs the patient ID with a nullable outpatient number to key one outpatient record.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_MEDREC 的主键
    /// </summary>
    public class OutpMedrecId : CompositeKey
    {
        public string PatientId { get; set; }

        public decimal? OutpId { get; set; }
    }
}
