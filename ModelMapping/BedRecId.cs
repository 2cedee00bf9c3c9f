/*
 * BedNo is a non-nullable decimal, so an unset key has bed number 0.
 */
namespace ModelMapping
{
    /// <summary>
    /// BED_REC的键
    /// </summary>
    public class BedRecId : CompositeKey
    {
        public string WardCode { get; set; }

        public decimal BedNo { get; set; }
    }
}
