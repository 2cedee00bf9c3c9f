/*
 * Pairs a nullable numeric SciUrid with content stored as raw bytes.
 */
namespace ModelMapping
{
    /// <summary>
    /// 草图分类索引 SKETCH_CLASS_INDEX
    /// </summary>
    public class SketchClassIndex
    {
        public virtual decimal? SciUrid { get; set; }

        public virtual byte[] Content { get; set; }
    }
}
