/*
 * Key of an exam bill line; both number parts are nullable, so an unset part is null.
 */
namespace ModelMapping
{
    /// <summary>
    /// key of EXAM_BILL_ITEMS
    /// </summary>
    public class ExamBillItemsId : CompositeKey
    {
        public string ExamNo { get; set; }

        public decimal? ExamItemNo { get; set; }

        public decimal? ChargeItemNo { get; set; }
    }
}
