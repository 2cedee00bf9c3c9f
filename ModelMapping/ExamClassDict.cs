/*
 * Maps one exam class entry: a nullable serial number, class code, class name and input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查类别字典 EXAM_CLASS_DICT
    /// </summary>
    public class ExamClassDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string ExamClassCode { get; set; }

        public virtual string ExamClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
