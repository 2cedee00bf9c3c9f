/*
 * Maps one report pattern entry: the key object names class, subclass and item, and the rest hold
 * description text and codes.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查报告模式 EXAM_RPT_PATTERN
    /// </summary>
    public class ExamRptPattern
    {
        public virtual ExamRptPatternId Id { get; set; }

        public virtual string Description { get; set; }

        public virtual string DescriptionCode { get; set; }

        public virtual string InputCode { get; set; }
    }
}
