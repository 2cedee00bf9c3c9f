/*
 * Maps one OUTP_BILL_ITEMS_TEMP row with the same item columns as OutpBillItems but without
 * RcptNo, SpecialCharges, PurchasePrice and MinusFlag, keyed by its own OutpBillItemsTempId.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_BILL_ITEMS_TEMP: 门诊收费临时表
    /// </summary>
    public class OutpBillItemsTemp
    {
        public virtual OutpBillItemsTempId Id { get; set; }

        public virtual string ItemClass { get; set; }

        public virtual string ClassOnRcpt { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemSpec { get; set; }

        public virtual decimal? Amount { get; set; }

        public virtual string Units { get; set; }

        public virtual string PerformedBy { get; set; }

        public virtual decimal? Costs { get; set; }

        /// <summary>
        /// Costs and Charges are both kept, and nothing here computes Charges from Costs.
        /// </summary>
        public virtual decimal? Charges { get; set; }
    }
}
