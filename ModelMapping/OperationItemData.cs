/*
 * Maps one OPERATION_ITEM_DATA row: a data type and DICOM modality, schedule and reference ids,
 * and two media-and-path pairs, first and second, all stored as strings except SerialNo.
 */
namespace ModelMapping
{
    /// <summary>
    /// OPERATION_ITEM_DATA: 手术项目自带器械网络字典
    /// </summary>
    public class OperationItemData
    {
        public virtual decimal? SerialNo { get; set; }

        public virtual string DataType { get; set; }

        public virtual string DicomModality { get; set; }

        public virtual string FillerScheduleId { get; set; }

        public virtual string FirstMedia { get; set; }

        public virtual string FirstPath { get; set; }

        public virtual string RefSerialNo { get; set; }

        public virtual string SecondMedia { get; set; }

        public virtual string SecondPath { get; set; }
    }
}
