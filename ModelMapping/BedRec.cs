/*
 * Maps BED_REC: per bed, the room, dept, sex type, class, approved type, status and label, all as
 * strings.
 */
namespace ModelMapping
{
    /// <summary>
    /// BED_REC: 病区床位，键为病区代码和床号
    /// </summary>
    public class BedRec
    {
        public virtual BedRecId Id { get; set; }

        public virtual string RoomNo { get; set; }

        public virtual string DeptCode { get; set; }

        public virtual string BedSexType { get; set; }

        /// <summary>
        /// BedClass and BedApprovedType are plain codes, not references to BedClassDict or
        /// BedApprovedTypeDict objects.
        /// </summary>
        public virtual string BedClass { get; set; }

        public virtual string BedApprovedType { get; set; }

        public virtual string BedStatus { get; set; }

        public virtual string BedLabel { get; set; }
    }
}
