/*
 * Line of a template bill that shares strTemplateBillId with IHDTemplateBillMaster, with item
 * number, class, code, name, spec, units, amount and performer.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 模板计价项目.
    /// </summary>
    public class IHDTemplateBillItems
    {
        public string strTemplateBillId { get; set; }

        public int? nItemNo { get; set; }

        public string strItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        /// <summary>
        /// Typed double? despite the n prefix, so fractional amounts fit.
        /// </summary>
        public double? nAmount { get; set; }

        public string strPerformBy { get; set; }
    }
}
