/*
 * Query filter for sheet marks together with their orders; the page-number list is not
 * initialized, so it stays null until assigned.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱单书写标记（含医嘱）查询条件
    /// </summary>
    public class IHDOrderSheetImageDataQry
    {
        public string strPatientId { get; set; }
        public int? nVisitID { get; set; }
        public IHDEnumOrderSheetType? eOrderSheetType { get; set; }
        public List<int> nListPageNo { get; set; }
    }
}
