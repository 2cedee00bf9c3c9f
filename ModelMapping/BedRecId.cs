namespace ModelMapping
{
    /// <summary>
    /// The key of BED_REC.
    /// </summary>
    public class BedRecId : CompositeKey
    {
        public virtual string WardCode { get; set; }

        public virtual decimal BedNo { get; set; }
    }
}
