/*
 * Marks where one order is written on an order sheet of a given type for a patient visit. It
 * records the current page and line as well as a start page and line.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱单书写标记
    /// </summary>
    public class IHDOrderSheetImage
    {
        public string strPatientId { get; set; }
        public int? nVisitID { get; set; }
        public IHDEnumOrderSheetType? eOrderSheetType { get; set; }
        public int? nPageNo { get; set; }
        public int? nLineNo { get; set; }
        public int? nOrderNo { get; set; }
        public int? nOrderSubNo { get; set; }
        public string strDescription { get; set; }
        /// <summary>
        /// Kept separate from nPageNo and nLineNo, so both positions can be recorded on the same
        /// mark.
        /// </summary>
        public int? nStartPageNO { get; set; }
        public int? nStartLineNO { get; set; }
    }
}
