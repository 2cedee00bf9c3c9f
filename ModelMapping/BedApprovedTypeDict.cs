/*
 * Maps BED_APPROVED_TYPE_DICT: a decimal? serial number, the approved type code and name, and an
 * input code.
 */
namespace ModelMapping
{
    /// <summary>
    /// BED_APPROVED_TYPE_DICT
    /// </summary>
    public class BedApprovedTypeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string BedApprovedTypeCode { get; set; }

        public virtual string BedApprovedTypeName { get; set; }

        public virtual string InputCode { get; set; }
    }
}
