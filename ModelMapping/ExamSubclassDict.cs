/*
 * Maps an exam subclass entry keyed by class name and subclass name, with serial number and input
 * code.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查子类字典 EXAM_SUBCLASS_DICT
    /// </summary>
    public class ExamSubclassDict
    {
        public virtual ExamSubclassDictId Id { get; set; }

        public virtual decimal? SerialNo { get; set; }

        public virtual string InputCode { get; set; }
    }
}
