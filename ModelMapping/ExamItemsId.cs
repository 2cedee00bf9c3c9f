namespace ModelMapping
{
    /// <summary>
    /// key of EXAM_ITEMS
    /// </summary>
    public class ExamItemsId : CompositeKey
    {
        public string ExamNo { get; set; }

        public decimal? ExamItemNo { get; set; }
    }
}
