/*
 * Pairs one order with its sheet mark; both start as new empty objects, so neither is null by
 * default.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 医嘱单书写标记及其医嘱
    /// </summary>
    public class IHDOrderSheetImageData
    {
        public IHDOrder clsOrder { get; set; } = new IHDOrder();
        public IHDOrderSheetImage clsOrderSheetImage { get; set; } = new IHDOrderSheetImage();
    }
}
