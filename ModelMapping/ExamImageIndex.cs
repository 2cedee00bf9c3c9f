/*
 * Maps an index row linking an exam number to an image type string.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查影像索引 EXAM_IMAGE_INDEX
    /// </summary>
    public class ExamImageIndex
    {
        public virtual string ExamNo { get; set; }

        public virtual string ImageType { get; set; }
    }
}
