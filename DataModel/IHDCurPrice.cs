/*
 * Holds one charge item's price at a point in time: class, code, name, spec, units, input code,
 * three price variants, a fee type mask and the performing department's code and name.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 项目时点价格.
    /// </summary>
    public class IHDCurPrice
    {
        public IHDEnumChargeItemClass? eChargeItemClass { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strItemSpec { get; set; }

        public string strUnits { get; set; }

        public string strInputCode { get; set; }

        public double? dPrice { get; set; }

        public double? dPreferPrice { get; set; }

        public double? dForeignerPrice { get; set; }

        public int? nFeeTypeMask { get; set; }

        public string strPerformedBy { get; set; }

        public string strPerformedByName { get; set; }
    }
}
