/*
 * Query filter for sheet marks by patient, visit, sheet type, page and line; each member can be
 * left null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱单书写标记查询条件
    /// </summary>
    public class IHDOrderSheetImageQry
    {
        public string strPatientId { get; set; }
        public int? nVisitID { get; set; }
        public IHDEnumOrderSheetType? eOrderSheetType { get; set; }
        public int? nPageNo { get; set; }
        public int? nLineNo { get; set; }
    }
}
