/*
 * Query filter that mirrors the key fields of the report record; every member is nullable or a
 * reference, so each can be left null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 手术术中报告查询条件
    /// </summary>
    public class IHDOperationReportQry
    {
        public int? nItemNo { get; set; }

        public string strDocumentType { get; set; }

        public string strFilterScheduleId { get; set; }

        public string strOperationNo { get; set; }
    }
}
