/*
 * Maps one row pairing an exam class and subclass with reminder text and related lab test text,
 * under a nullable serial number.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查申请辅助信息 EXAM_APPLY_ASSIST
    /// </summary>
    public class ExamApplyAssist
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string ExamClass { get; set; }

        public virtual string ExamSubClass { get; set; }

        public virtual string ExamRemind { get; set; }

        public virtual string RelevantLabTest { get; set; }
    }
}
