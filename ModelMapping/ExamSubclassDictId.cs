namespace ModelMapping
{
    /// <summary>
    /// The key of EXAM_SUBCLASS_DICT.
    /// </summary>
    public class ExamSubclassDictId : CompositeKey
    {
        public virtual string ExamClassName { get; set; }

        public virtual string ExamSubclassName { get; set; }
    }
}
