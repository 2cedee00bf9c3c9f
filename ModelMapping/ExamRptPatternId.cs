/*
 * Key of a report pattern: exam class, subclass, description item and description name, all
 * strings that may be null.
 */
namespace ModelMapping
{
    /// <summary>
    /// The key of EXAM_RPT_PATTERN.
    /// </summary>
    public class ExamRptPatternId : CompositeKey
    {
        public virtual string ExamClass { get; set; }

        public virtual string ExamSubClass { get; set; }

        public virtual string DescItem { get; set; }

        public virtual string DescName { get; set; }
    }
}
