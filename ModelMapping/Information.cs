/*
 * A row of INFORMATION, found by application name and role together through the composite key in
 * Id.
 */
namespace ModelMapping
{
    /// <summary>
    /// 应用信息 INFORMATION
    /// </summary>
    public class Information
    {
        public virtual InformationId Id { get; set; }

        public virtual decimal? ContentType { get; set; }

        public virtual string Title { get; set; }

        public virtual string Content { get; set; }
    }
}
