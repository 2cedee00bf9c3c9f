/*
 * Maps one OUTP_BILL_ITEMS row: a billed outpatient item keyed by visit date, visit number and
 * item number. It records the receipt number, item class and code, amount and units, and several
 * money columns.
 */
namespace ModelMapping
{
    /// <summary>
    /// OUTP_BILL_ITEMS: 门诊流水账
    /// </summary>
    public class OutpBillItems
    {
        public virtual OutpBillItemsId Id { get; set; }

        public virtual string RcptNo { get; set; }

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
        /// Costs, Charges, SpecialCharges and PurchasePrice are separate nullable decimals, and
        /// nothing here derives one from another.
        /// </summary>
        public virtual decimal? Charges { get; set; }

        public virtual decimal? SpecialCharges { get; set; }

        public virtual decimal? PurchasePrice { get; set; }

        public virtual string MinusFlag { get; set; }
    }
}
