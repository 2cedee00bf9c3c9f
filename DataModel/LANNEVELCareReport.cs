/*
 * Carries one care-record row: patient, visit and item number, plus a document type and
 * strDocumentIdentify, every field nullable.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 护理记录
    /// </summary>
    public class LANNEVELCareReport
    {
        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public int? nItemNo { get; set; }

        public string strDocumentType { get; set; }

        public string strDocumentIdentify { get; set; }
    }
}
