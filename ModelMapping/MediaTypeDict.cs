/*
 * Maps one MEDIA_TYPE_DICT row: a numeric media code, its name and an input code, all nullable and
 * with no logic.
 */
namespace ModelMapping
{
    /// <summary>
    /// MEDIA_TYPE_DICT
    /// </summary>
    public class MediaTypeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual decimal? MediaCode { get; set; }

        public virtual string MediaName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
