/*
 * Maps one item of an exam template; the key object pairs the template ID with an item number.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查模板项目 EXAM_TEMPLATE_ITEMS
    /// </summary>
    public class ExamTemplateItems
    {
        public virtual ExamTemplateItemsId Id { get; set; }

        public virtual string ExamItemCode { get; set; }

        public virtual string ExamItemName { get; set; }

        public virtual string ExamSubclassName { get; set; }
    }
}
