/*
 * Maps one stored data entry for an exam: serial number, exam number, modality, patient local ID,
 * two media and path pairs and a data type.
 */
namespace ModelMapping
{
    /// <summary>
    /// 检查影像数据 EXAM_MASTER_ITEM_DATA
    /// </summary>
    public class ExamMasterItemData
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string ExamNo { get; set; }

        public virtual string DicomModality { get; set; }

        public virtual string PatientLocalId { get; set; }

        /// <summary>
        /// The first and second media and path pairs are independent; either may be null.
        /// </summary>
        public virtual string FirstMedia { get; set; }

        public virtual string FirstPath { get; set; }

        public virtual string SecondMedia { get; set; }

        public virtual string SecondPath { get; set; }

        public virtual string DataType { get; set; }
    }
}
