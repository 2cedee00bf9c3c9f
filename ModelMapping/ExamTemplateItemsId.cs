namespace ModelMapping
{
    /// <summary>
    /// key of EXAM_TEMPLATE_ITEMS
    /// </summary>
    public class ExamTemplateItemsId : CompositeKey
    {
        public decimal? ExamTemplateId { get; set; }

        public decimal? ExamItemNo { get; set; }
    }
}
