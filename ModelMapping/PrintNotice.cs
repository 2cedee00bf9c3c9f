/*
 * Holds one print notice: an item, a notice type and its content, all as text.
 */
namespace ModelMapping
{
    /// <summary>
    /// PRINT_NOTICE
    /// </summary>
    public class PrintNotice
    {
        public virtual string Item { get; set; }

        public virtual string NoticeType { get; set; }

        public virtual string Content { get; set; }
    }
}
