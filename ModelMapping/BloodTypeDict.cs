/*
 * Maps BLOOD_TYPE_DICT: a serial number with each blood type code and name, without the input code
 * other dictionaries carry.
 */
namespace ModelMapping
{
    /// <summary>
    /// BLOOD_TYPE_DICT
    /// </summary>
    public class BloodTypeDict
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string BloodTypeCode { get; set; }

        public virtual string BloodTypeName { get; set; }
    }
}
