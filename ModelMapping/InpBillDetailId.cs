namespace ModelMapping
{
    /// <summary>
    /// The key of INP_BILL_DETAIL: PATIENT_ID, VISIT_ID, ITEM_NO.
    /// </summary>
    public class InpBillDetailId : CompositeKey
    {
        public virtual string PatientId { get; set; }

        public virtual decimal VisitId { get; set; }

        public virtual decimal ItemNo { get; set; }
    }
}
