/*
 * Query criteria whose five fields mirror LANNEVELCareReport one for one, with the same names and
 * types.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录查询条件
    /// </summary>
    public class LANNEVELCareReportQry
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public int? nItemNo { get; set; }

        public string strDocumentType { get; set; }

        public string strDocumentIdentify { get; set; }
    }
}
