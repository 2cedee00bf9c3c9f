/*
 * Maps one billing line for an exam, identified through its key object by exam number, exam item
 * and charge item, with item details, amounts, staff, billing time and a verified flag.
 */
using System;
namespace ModelMapping
{
    /// <summary>
    /// 检查计费项目 EXAM_BILL_ITEMS
    /// </summary>
    public class ExamBillItems
    {
        public virtual ExamBillItemsId Id { get; set; }

        public virtual string PatientId { get; set; }

        public virtual decimal? VisitId { get; set; }

        public virtual string ItemClass { get; set; }

        public virtual string ItemName { get; set; }

        public virtual string ItemCode { get; set; }

        public virtual string ItemSpec { get; set; }

        /// <summary>
        /// Amount, Costs and Charges are independent nullable decimals; the class computes no price
        /// from the amount.
        /// </summary>
        public virtual decimal? Amount { get; set; }

        public virtual string Units { get; set; }

        public virtual string OrderedBy { get; set; }

        public virtual string PerformedBy { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual decimal? Charges { get; set; }

        public virtual DateTime? BillingDateTime { get; set; }

        public virtual string OperatorNo { get; set; }

        /// <summary>
        /// Nullable decimal flag rather than a bool.
        /// </summary>
        public virtual decimal? VerifiedIndicator { get; set; }
    }
}
