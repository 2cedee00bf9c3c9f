/*
 * Maps BED_TYPE_DICT: a decimal? serial number, the bed type code and name, and an input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// BED_TYPE_DICT
    /// </summary>
    public class BedTypeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string BedTypeCode { get; set; }

        public virtual string BedTypeName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
