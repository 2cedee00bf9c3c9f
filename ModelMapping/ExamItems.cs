/*
 * Maps one item of an exam request; the key object holds exam number and item number, and the rest
 * describe the item.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查项目 EXAM_ITEMS
    /// </summary>
    public class ExamItems
    {
        public virtual ExamItemsId Id { get; set; }

        public virtual string ExamItem { get; set; }

        public virtual string ExamItemCode { get; set; }

        public virtual decimal? Costs { get; set; }

        public virtual string ExamSubClass { get; set; }
    }
}
