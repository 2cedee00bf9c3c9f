namespace ModelMapping
{
    /// <summary>
    /// BED_REC: 病区床位
    /// </summary>
    public class BedRec
    {
        public virtual BedRecId Id { get; set; }

        public virtual string BedLabel { get; set; }
    }
}
