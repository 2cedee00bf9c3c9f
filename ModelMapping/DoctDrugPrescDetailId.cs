namespace ModelMapping
{
    /// <summary>
    /// The key of DOCT_DRUG_PRESC_DETAIL.
    /// </summary>
    public class DoctDrugPrescDetailId : CompositeKey
    {
        public virtual string PrescNo { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
