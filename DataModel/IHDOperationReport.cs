/*
 * A plain record for one intraoperative report document, identified by operation number, item
 * number and document type, with a first and a second media name and path.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术术中报告
    /// </summary>
    public class IHDOperationReport
    {
        public int? nItemNo { get; set; }

        public string strDataType { get; set; }

        public string strDocumentType { get; set; }

        public string strFilterScheduleId { get; set; }

        public string strFirstMediaName { get; set; }

        public string strFirstPath { get; set; }

        public string strOperationNo { get; set; }

        public string strSecondMediaName { get; set; }

        public string strSecondPath { get; set; }
    }
}
