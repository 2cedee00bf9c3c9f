/*
 * Maps an ECG exam row holding just the exam number and a nullable decimal status.
 */
namespace ModelMapping
{
    /// <summary>
    /// 心电检查数据 ECG_EXAM_DATA
    /// </summary>
    public class EcgExamData
    {
        public virtual string ExamNo { get; set; }

        public virtual decimal? Status { get; set; }
    }
}
