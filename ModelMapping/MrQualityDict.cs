/*
 * Maps one MR_QUALITY_DICT row: serial number, code, name and input code, all optional, with no
 * behaviour.
 */
namespace ModelMapping
{
    /// <summary>
    /// MR_QUALITY_DICT
    /// </summary>
    public class MrQualityDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string MrQualityCode { get; set; }

        public virtual string MrQualityName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
