namespace ModelMapping
{
    /// <summary>
    /// BED_REC: 床位记录.
    /// </summary>
    public class BedRec
    {
        public virtual BedRecId Id { get; set; }

        public virtual string BedLabel { get; set; }
    }
}
