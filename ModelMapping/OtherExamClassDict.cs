/*
 * Maps one OTHER_EXAM_CLASS_DICT row: serial number, class code, class name and input code, each
 * nullable.
 */
namespace ModelMapping
{
    /// <summary>
    /// OTHER_EXAM_CLASS_DICT
    /// </summary>
    public class OtherExamClassDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string OtherClassCode { get; set; }

        public virtual string OtherClassName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
